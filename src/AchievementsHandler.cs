/*
 * Reports the Unlock_AllTrains achievement at 100 percent through Social, but only once the saved
 * train count reaches iTotalTrainsAvalaiable; Awake sets the static Instance.
 */
using UnityEngine;

public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void CheckForAchievements(eACHIEVEMENTSTAG tag)
	{
		if (tag == eACHIEVEMENTSTAG.Unlock_AllTrains && PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) >= GlobalVariables.iTotalTrainsAvalaiable)
		{
			Social.ReportProgress(tag.ToString(), 100, success => Debug.Log("Achievement reported: " + success));
		}
	}
}
