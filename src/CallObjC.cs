/*
 * Gives static entry points for setup, a check, achievements, leaderboards, score posting, a game
 * feed and a web view. Every method here only writes a not-implemented message to the Unity log,
 * so calling one changes no state and returns nothing.
 */
using UnityEngine;

public class CallObjC : MonoBehaviour {
	
	public static void Init()
	{
		Debug.Log("Not implemented. (iOS)");
	}
	
	public static void Check()
	{
		Debug.Log("Not implemented. (iOS)");
	}

    public static void ShowAchievement() {
		Debug.Log("Not implemented. (iOS)");
    }
	
	public static void ShowLeaderboard() {
		Debug.Log("Not implemented. (iOS)");
	}
	
	public static void ShowAppliPromotion() {
		Debug.Log("Not implemented. (iOS)");
	}

	public static void ShowGameFeed() {
		Debug.Log("Not implemented. (iOS)");
	}
	
	public static void HideGameFeed() {
		Debug.Log("Not implemented. (iOS)");
	}

    public static void ShowWebView() {
		Debug.Log("Not implemented. (iOS)");
    }

    public static void HideWebView() {
		Debug.Log("Not implemented. (iOS)");
    }

	
	/// <summary>
	/// clear_num is not read here, nor in SubmitRanking or PostScore.
	/// </summary>
	public static void UnlockAchievementAll(long clear_num) {
		Debug.Log("Not implemented. (iOS)");
	}
	
	public static void SubmitRanking(long clear_num) {
		Debug.Log("Not implemented. (iOS)");
	}
	
	public static void PostScore(long clear_num) {
		Debug.Log("Not implemented. (iOS)");
	}

	public static System.IntPtr view;
}
