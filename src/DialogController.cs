/*
 * A singleton, set in Awake, that tracks the one current dialog: ShowDialog closes any current
 * dialog, then activates the one at the type's index and makes it current; IsDialogShowing is true
 * while one is current.
 */
using UnityEngine;

public enum DialogType { QuitGame, PromoteQuit }

public enum DialogShow { REPLACE_CURRENT }

public class DialogController : MonoBehaviour
{
	public static DialogController instance;
	// The scene's dialog for each DialogType, in the enum's order.
	public Dialog[] dialogs;
	public Dialog current;

	void Awake()
	{
		instance = this;
	}

	public void ShowDialog(DialogType type, DialogShow option)
	{
		if (current != null)
			current.Close();
		current = dialogs[(int)type];
		current.gameObject.SetActive(true);
	}

	public bool IsDialogShowing()
	{
		return current != null;
	}
}
