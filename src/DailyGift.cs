using UnityEngine;
using UnityEngine.UI;

public class DailyGift : MonoBehaviour 
{
	public Text dailyText;
	public int goldNums;
	public GameObject loginObj;

	int signinNumDay;
	int lastSigninDay;
	int currentDay;
	void Start()
	{
		Init();
	}

	/// <summary>
	/// get current day
	/// load value: last signin day, signdaycount
	/// get transform index
	/// if index < signdaycount ,show login
	/// otherwise hide login
	/// </summary>
	public void Init()
	{
		currentDay = (int)CUtils.GetCurrentTimeInDays();
		lastSigninDay = CUtils.GetLastSigninDay();
		signinNumDay  = CUtils.GetSigninNumDay();

		int betw = currentDay - lastSigninDay;
		int index = transform.GetSiblingIndex();

		// Each item's sibling position is its day slot; with 3 days claimed, items 0, 1 and 2 show
		// the claimed marker and later ones hide it.
		if(index < signinNumDay)
		{
			loginObj.SetActive(true);
		}	
		else if(index == signinNumDay)
		{
			if(betw == 0)
			{
				loginObj.SetActive(false);
			}
			else
			{
				loginObj.SetActive(false);
			}
		}
		else
		{
			loginObj.SetActive(false);
		}
				
	}
}
