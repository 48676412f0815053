/*
 * Starting makes the dialog current; Close hides it and clears current only if current still
 * points here.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
	public Animator anim;

	protected virtual void Start()
	{
		DialogController.instance.current = this;
	}

	public void Close()
	{
		gameObject.SetActive(false);
		if (DialogController.instance.current == this)
			DialogController.instance.current = null;
	}
}
