using UnityEngine;
using System;

/// <summary>
/// Android counterpart of CallObjC: each call is passed, with its arguments, to the game's Java
/// activity.
/// </summary>
public class CallJavaCode : MonoBehaviour {

	AndroidJavaObject activity;

	/// <summary>
	/// The activity is fetched on first use, since startMenu calls in from its own Awake.
	/// </summary>
	void CallActivity(string method, params object[] args) {
		if (activity == null)
			activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call(method, args);
	}

	/// <summary>
	/// True on the first call of a calendar day, false on later calls that day; the day of the
	/// last call is kept in PlayerPrefs.
	/// </summary>
	public bool GetIsFirstOnToday() {
		DateTime today = DateTime.Today;
		int day = today.Year * 10000 + today.Month * 100 + today.Day;
		bool isFirst = PlayerPrefs.GetInt("last_day") != day;
		PlayerPrefs.SetInt("last_day", day);
		return isFirst;
	}

	public void ShowAds() {
		CallActivity("ShowAds");
	}

	public void HideAds() {
		CallActivity("HideAds");
	}

	public void showGameFeed() {
		CallActivity("showGameFeed");
	}

	public void hideGameFeed() {
		CallActivity("hideGameFeed");
	}

	public void ShowFAQ() {
		CallActivity("ShowFAQ");
	}

	public void showLeaderboard(int clear_num) {
		CallActivity("showLeaderboard", clear_num);
	}

	public void UnlockAchievementAll(int clear_num) {
		CallActivity("UnlockAchievementAll", clear_num);
	}

	public void ShowAchievement() {
		CallActivity("ShowAchievement");
	}

	public void PostScore(string key, string score) {
		CallActivity("PostScore", key, score);
	}

	public void CallWebView() {
		CallActivity("CallWebView");
	}

	public void CallAppliPromotion() {
		CallActivity("CallAppliPromotion");
	}

	public void ShowOneShot2ndPage() {
		CallActivity("ShowOneShot2ndPage");
	}

	public void Share(int stage) {
		CallActivity("Share", stage);
	}

	public void submitRanking(int clear_num) {
		CallActivity("submitRanking", clear_num);
	}
}
