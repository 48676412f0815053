/*
 * Spins the object about z by speed × deltaTime degrees each frame.
 */
using UnityEngine;

public class CRotate : MonoBehaviour
{
	public float speed;

	void Update()
	{
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(0, 0, speed * Time.deltaTime));
	}
}
