/*
 * Gift-box dialog: the first tap opens the box and, a second later, shows and credits a random
 * gold reward; Continue then uses up one level gift and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelGiftDialog : Dialog {
	//宝箱是否已开启
	bool isOpenBox = false;
	public Animator giftAnimator;
	//金币数值
	public Text goldText;

	//宝箱未开启状态
	public GameObject levelGifts;
	//宝箱开启后
	public GameObject gift;

	protected override void Start () {
		base.Start ();
	}
	public void OnOpenBox(Animator boxAnimator){
		// Blocks repeat taps once opened; Continue is ignored until this flag is set.
		if (isOpenBox) return;
		isOpenBox = true;
		boxAnimator.SetTrigger ("open");
		//播放开箱动画
		Sound.instance.PlayButton (Sound.Button.Default);
		Invoke ("OpenBox", 1.0f);			
	}

	void OpenBox(){
		levelGifts.SetActive (false);
		gift.SetActive (true);
		// The integer overload excludes the maximum, so the reward is 2 to 9 gold.
		int num = Random.Range (2, 10);
		#region 改变金币值
		goldText.text = num.ToString();
		giftAnimator.SetTrigger ("giftOpen");
		#endregion

		CurrencyController.CreditBalance (num);

	}

	//点击继续
	public void IsContinueBtn(){
		if (!isOpenBox) return;
		isOpenBox = false;
		int num = Bravivio.Utils.GetLevelGiftNums ();
		num--;
		Bravivio.Utils.SetLevelGiftNums (num);
		Close ();
	}
}
