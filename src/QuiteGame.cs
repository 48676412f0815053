/*
 * Keeps the last-awoken instance in a static field so other code can open the quit-confirmation
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuiteGame : MonoBehaviour {

    public static QuiteGame instance;

    void Awake() {
        instance = this;
    }

    public void ShowConfirmDialog() {
        DialogController.instance.ShowDialog(DialogType.QuitGame, DialogShow.REPLACE_CURRENT);
    }


}
