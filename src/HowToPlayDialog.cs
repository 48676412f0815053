/*
 * Shows the tips one at a time, hiding the DialogOverlay object while they play and turning it
 * back on when stepping past the last tip closes the dialog.
 */
using UnityEngine;

public class HowToPlayDialog : Dialog 
{
    public GameObject[] tips;
    int currentIndex = 0;

	GameObject uiMask;
    protected override void Start()
    {
        base.Start();

		uiMask = GameObject.Find("DialogOverlay");
        uiMask.SetActive(false);
        TipSetActive();
    }

    public void TipNext()
    {
        Sound.instance.PlayButton(Sound.Button.Default);

        // Hiding the current tip before advancing keeps only one tip visible.
        tips[currentIndex].SetActive(false);

        currentIndex++;

        TipSetActive();
    }

    void TipSetActive()
    {
        // Three tips: the third TipNext call makes currentIndex 3, closing the dialog.
        if (currentIndex >= tips.Length)
        {
            Close();
            uiMask.SetActive(true);
            return;
        }
        tips[currentIndex].SetActive(true);
    }
}
