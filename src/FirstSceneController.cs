/*
 * Sets up app-wide settings when the scene loads, then each frame turns an Escape press into
 * either a promotional quit dialog or a plain quit confirmation, but only while no dialog is
 * already showing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Facebook.Unity;

public class FirstSceneController : MonoBehaviour {

	public static FirstSceneController instance;

	void Awake(){
		instance = this;
		Application.targetFrameRate = 60;
		// Enabled here in Awake, before any Start or Update in this class can read stored prefs.
		CPlayerPrefs.useRijndael (true);
		CUtils.SetAndroidVersion ("1.0.0");
		CUtils.SetIOSVersion ("1.0");
		CUtils.SetWindowsPhoneVersion ("1.0.0.0");
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && !DialogController.instance.IsDialogShowing()) 
		{
			Promote promote = PromoteController.instance.GetPromote (PromoteType.QuitDialog);
			// A registered quit-dialog promotion takes priority over the plain confirmation.
			if(promote != null)
				DialogController.instance.ShowDialog (DialogType.PromoteQuit, DialogShow.REPLACE_CURRENT);
			else
				QuiteGame.instance.ShowConfirmDialog ();
		}
	}
}
