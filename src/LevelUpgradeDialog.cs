/*
 * Level-up dialog that replays each time the object is enabled. Init picks the old and new level
 * sprites and hides old-level stars based on the unlocked world. LevelUpTween fills the arrow, and
 * when the fill completes StarTween flies stars into place, then reveals the lights, star, close
 * button and title.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class LevelUpgradeDialog : Dialog {
	int  unLockWorld;
	public Image arrow;
	public Image oldLevel;
	public Image newLevel;
	public Image close;
	public Image lights;
	public Image star;
	public Image titles;
	public Sprite hatSprite;
	public GameObject[] stars;
	public Transform[] point;

	public void OnEnable(){
		unLockWorld = Prefs.unlockedWorld;
		Init ();
		LevelUpTween ();
	}

	void Init(){
		#region 升满级
		if (unLockWorld == 3) {
			newLevel.sprite = hatSprite;
		}

		// Past world 3 both levels show the hat and the count is shifted down by 3, so 4 is
		// treated like 1.
		if (unLockWorld > 3) {
			unLockWorld = unLockWorld - 3;
			oldLevel.sprite = hatSprite;
			newLevel.sprite = hatSprite;
		}
		#endregion
		Debug.Log (unLockWorld + "  da,sjdklasjkdl");
		// Hides stars from position unLockWorld upward: with 1, Star2 and Star3 are hidden.
		for (int i = unLockWorld; i < 3; i++) {
			oldLevel.transform.FindChild ("Stars").FindChild ("Star" + (i + 1)).gameObject.SetActive (false);
		}	
	}

	void LevelUpTween(){
		arrow.fillAmount = 0;
		arrow.DOFade (0, 1f).From ().SetEase (Ease.InOutQuad);
		arrow.DOFillAmount(1, 1f).SetEase (Ease.Linear)
		.OnComplete (()=> {
			anim.SetTrigger ("levelUp");
			// A coroutine cannot start on an inactive object, so the stars are skipped if the
			// dialog was closed during the fill.
			if(gameObject.activeSelf)
				StartCoroutine(StarTween ());
		});
	}


	IEnumerator StarTween(){
		yield return new WaitForSeconds (0.5f);
		int starNum = 0;
		int index = 0;
		// Sets how many stars fly and where in point they land: 1 uses point[1..2], 2 uses
		// point[3..5], 3 uses point[0]; other values fly none.
		switch (unLockWorld) {
		case 1:
			starNum = 2; 
			index = 1;
			break;
		case 2:
			starNum = 3; 
			index = 3;
			break;
		case 3:
			starNum = 1; 
			index = 0;
			break;
		}	

		for (int i = 0; i < starNum; i++) {
			Sequence s1 = DOTween.Sequence ();
			s1.Append(stars[i].transform.DOMove (point [index + i].position, 0.1f).SetEase (Ease.InQuad)
				.OnComplete (() => {
					newLevel.transform.DOScale (new Vector3 (1.05f, 1.1f, 0), 0.02f).SetLoops(2, LoopType.Yoyo);
			}));
			s1.Insert (0, stars [i].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.1f));

			yield return new WaitForSeconds(0.7f);
		}
		yield return new WaitForSeconds (0.5f);
		Sequence s2 = DOTween.Sequence ();
		lights.gameObject.SetActive (true);

		s2.Append(lights.transform.DOScale (0, 1f).From ().SetEase (Ease.InQuart)
			.OnComplete(()=>{
				lights.gameObject.AddComponent<CRotate>().speed=-40;
		}));
		s2.Insert (0.8f, star.DOFade (1, 1.2f).SetEase (Ease.Linear)
			.OnComplete(()=>{
				close.DOFade(1,1.5f);
				titles.DOFade(1,1.5f);
		}));
	}
}
