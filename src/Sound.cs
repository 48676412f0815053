/*
 * A singleton set in Awake; PlayButton plays the buttonClips entry at the Button's enum index
 * through this object's AudioSource.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
	public enum Button { Default }

	public static Sound instance;
	public AudioClip[] buttonClips;

	void Awake()
	{
		instance = this;
	}

	public void PlayButton(Button type)
	{
		GetComponent<AudioSource>().PlayOneShot(buttonClips[(int)type]);
	}
}
