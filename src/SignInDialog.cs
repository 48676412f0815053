/*
 * Daily sign-in dialog. Init compares today with the saved last sign-in day to set the button and
 * reset the streak. Pressing the button saves the day, advances the streak and pays that day's
 * gold four seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignInDialog : Dialog {
	//当前时间
	int currentDay;
	//上次签到时间
	int lastSigninDay;
	//待签到天数
	int signinNumDay;
	//距上次签到的天数
	int num;
	//金币发放 数组
	DailyGift[] dailyGiftList;
	public Transform DailyGifts;
	public GameObject loginBtn;
	public GameObject aniGold;
	public Sprite isLogin;
	public Sprite noLogin;
	public Animator dailyAnimator;


	protected override void Start(){
		base.Start ();
		dailyGiftList = GetComponentsInChildren<DailyGift> ();
		Init ();
	}

	void Init(){
		currentDay = (int)CUtils.GetCurrentTimeInDays ();
		lastSigninDay = CUtils.GetLastSigninDay ();
		signinNumDay = CUtils.GetSigninNumDay ();
		num = currentDay - lastSigninDay;

		// A gap of 0 days means already signed today; 1 continues the streak, restarting after a
		// full 7; a larger gap resets it to 0.
		if (num == 0) {
			LoginBtnStateChange (false);
		}else if (num < 2) {
			LoginBtnStateChange (true);
			//若签到够七次，则重新开始计数
			if (signinNumDay == 7) {
				signinNumDay = 0;
				CUtils.SetSigninNumDay (signinNumDay);
			}
		} else{
			LoginBtnStateChange(true);
			signinNumDay = 0;
			CUtils.SetSigninNumDay (signinNumDay);
		}
	}

	//签到按钮
	public void IsLoginBtnPress(Image btnImage){
		if (btnImage.sprite.name.Equals ("ic_close")) {
			Close ();
		} else {
			#region 播放动画
			// The seventh day (streak 6 before the increment) has its own animation; other days
			// move the gold effect onto that day's gift slot.
			if (signinNumDay == 6) {
				dailyAnimator.SetTrigger ("dailyGift");
			} else {
				aniGold.transform.position = DailyGifts.GetChild (signinNumDay).transform.position;
				aniGold.SetActive (true);
			}
			#endregion
			Invoke ("AddGold", 4f);
			CUtils.SetLastSigninDay (currentDay);
			//签到天数累加
			CUtils.SetSigninNumDay (signinNumDay += 1);
			//金币列表刷新
			dailyGiftList[signinNumDay - 1].Init ();
			LoginBtnStateChange (false);
			IsSignIn.instance.UpdateSignin ();
		}

	}

	void AddGold(){
		// signinNumDay is already incremented when this runs, so streak 3 pays the gift at index
		// 2, the one just signed.
		CurrencyController.CreditBalance (dailyGiftList [signinNumDay-1].goldNums);
	}

	void LoginBtnStateChange(bool state){
		if (state) {
			loginBtn.GetComponent<Image> ().sprite = isLogin;
		} else {
			loginBtn.GetComponent<Image> ().sprite = noLogin;
		}
	}

}
