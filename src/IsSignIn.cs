/*
 * Shows the signed-in sprite when the last sign-in day equals today's day count, otherwise the
 * not-signed sprite; Start refreshes it and stores this object in the static instance.
 */
using UnityEngine.UI;
using UnityEngine;

public class IsSignIn : MonoBehaviour {
    public Sprite isLogin;
    public Sprite noLogin;

    private int currentDay;
    private int lastSigninDay;
    private int num;
    public static IsSignIn instance;
    // Use this for initialization
    void Start () {
        instance = this;
        UpdateSignin();
	}
    public void UpdateSignin()
    {
        currentDay = (int)CUtils.GetCurrentTimeInDays();
        lastSigninDay = CUtils.GetLastSigninDay();

        // Any nonzero difference, even a negative one, counts as not signed in.
        num = currentDay - lastSigninDay;

        if (num == 0)
        {
            GetComponent<Image>().sprite = isLogin;
        }
        else
        {
            GetComponent<Image>().sprite = noLogin;
        }
    }
}
