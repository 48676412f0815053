/*
 * Adds experience to an encrypted saved total and plays a reward animation. AddExp saves the new
 * total, then ExpMoving tweens the icon and a "+ n" label toward their target points. When the
 * label's colour tween ends, NumJump counts this object's own Text up one step at a time, then
 * rewrites it with the saved total; Start uses the same path to show the saved value.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using ZKWCryptoPlayerPrefs;
using UnityEngine.UI;

public class GetExp : MonoBehaviour {
	//经验图标目标点
	public GameObject iconPoint;
	//经验文字目标点
	public GameObject textPoint;
	//场景中的经验图标
	public Image expIcon;
	//场景中的经验数值
	public Text expNum;
	//经验数值变化颜色
	public Color color;
	//实例
	public static GetExp instance;

	void Start () {
		instance = this;
		StartCoroutine(NumJump());
	}
	//插图经验累加
	public void AddExp(int addNum){
		// The total is saved before any tween starts, so the stored value does not depend on the
		// animation finishing.
		int expNums = CPlayerPrefs.GetInt ("ExpNum", 0);
		expNums += addNum;
		CPlayerPrefs.SetInt ("ExpNum", expNums);
		ExpMoving (addNum);

	}

	public void ExpMoving(int addNum){
		expNum.text = "+ " + addNum;
		transform.parent.GetComponent<Canvas> ().sortingLayerName = "UI2";
		transform.parent.GetComponent<Canvas> ().sortingOrder = 3;
		Sequence s = DOTween.Sequence ();
		s.Append(expIcon.DOFade (1, 1f));
		s.Insert (0, expNum.DOFade (1, 1f));
		s.Insert (0.2f, expIcon.transform.DOScale (0, 0.8f).From ());
		s.Insert (0.2f, expNum.transform.DOScale (0, 0.8f).From ());
		// Starts at 1.6s, after the fade-in (0 to 1s) and the pop-in scale (0.2 to 1.0s); both
		// items then fade out from 2.5s to 3.5s.
		s.Insert (1.6f, expIcon.transform.DOMove (iconPoint.transform.position, 1.2f).SetEase (Ease.InOutQuad));
		s.Insert (1.6f, expNum.transform.DOMove ((textPoint.transform.position + new Vector3(0.6f, 0, 0)), 1.2f).SetEase (Ease.InOutQuad));

		s.Insert (1.8f, expIcon.transform.DOScale(1, 1.2f).SetEase(Ease.OutQuad));
		s.Insert (1.8f, expNum.transform.DOScale(0.65f, 1.2f).SetEase(Ease.OutQuad));
		s.Insert (1.8f, expNum.DOColor (color, 1f).OnComplete(()=>{
			StartCoroutine("NumJump", addNum);
		}));

		s.Insert(2.5f, expIcon.DOFade (0, 1f));
		s.Insert(2.5f, expNum.DOFade (0, 1f));

	}
	IEnumerator NumJump(int addNum = 0){
		Text text = GetComponent<Text>();
		yield return new WaitForSeconds (0.2f);
		// One step every 0.06s: with addNum 5 the display rises by 5 over 0.3s after the 0.2s
		// wait, then is set to the saved total.
		while (addNum >= 1) {
			text.text = (int.Parse (text.text) + 1).ToString ();
			addNum--;
			yield return new WaitForSeconds (0.06f);
		} 
		gameObject.SetText (CPlayerPrefs.GetInt ("ExpNum", 0).ToString ());
	}
	
}
