/*
 * Draws the title screen with immediate-mode GUI and holds the static state that the stage-select
 * and in-stage scripts read: the current stage, the stage cap, saved progress, the sound setting
 * and the stages with hints. Awake resets the current stage and loads saved values. OnGUI lays out
 * two wide buttons above a row of square icons, all centred on the screen. It routes taps to the
 * Android bridge, or to CallObjC on iPhone.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class startMenu : MonoBehaviour {
	CallJavaCode csScript;
	
	bool isFirstOnToday;
	
	[System.NonSerialized]
	public static int now_stage = 1;
	
	[System.NonSerialized]
	public static int now_sub_stage = 1;
    
    [System.NonSerialized]
    public static int s_clear_num = 125;
	
	[System.NonSerialized]
	public static long clear_num = 0;

	[System.NonSerialized]
	public static int sound_off_flag = 0;
	
    [System.NonSerialized]
    public static readonly int[] hint1_arr = {1, 2, 3, 10, 12, 21, 29, 47, 67};

	public GUIStyle style;
	public GUISkin gSkin;
	public Texture2D backdrop;
  
	public void Awake() {
		now_stage = 1;
		now_sub_stage = 1;
		
		sound_off_flag = PlayerPrefs.GetInt("sound_off_flag");
		
		if (Application.platform == RuntimePlatform.Android) {
			csScript = (CallJavaCode)GetComponent("CallJavaCode");
			// isFirstOnToday is only set on Android and stays false elsewhere, so the "new" badge
			// appears only there.
			isFirstOnToday = csScript.GetIsFirstOnToday();
			csScript.ShowAds();
		}
		
		clear_num = PlayerPrefs.GetInt("stage1");
	}
	
    public void Start() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            CallObjC.Init();
            CallObjC.ShowGameFeed();
        }
    }
  
	public void OnGUI() {
        if (gSkin) GUI.skin = gSkin;

        float defSepHeight = Screen.height / 10;

        // The icon side is 14.6% of the screen width. Wide buttons span two icons plus a 10-pixel
        // gap, and iconSoundWidth spans four icons plus three gaps.
        float iconHeight = Screen.width * 0.146f;
        float iconWidth = iconHeight * 2 + 10;
        float iconSoundWidth = iconHeight * 4 + 30;
        float appliPromotionNewWidth = Screen.width * 0.1375f;

		GUIStyle bgStyle = new GUIStyle();
		bgStyle.normal.background = backdrop;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", bgStyle);
		
		string lang = "_en";
		if (Application.systemLanguage == SystemLanguage.Japanese) lang = "_jp";
		GUI.Label(new Rect(0, defSepHeight * 0.5f, Screen.width, Screen.width*0.375f), "","title"+lang);
        
		if (GUI.Button(new Rect(Screen.width / 2 - iconWidth - 5, defSepHeight * 3f, iconWidth, iconHeight), "", "start" + lang)) {
			if (Application.platform == RuntimePlatform.Android) {
                csScript.hideGameFeed();
				csScript.HideAds();
			}
            Application.LoadLevel("stageselect");
        }

		if (sound_off_flag == 0) {
			// The icons run outward from the centre with 10-pixel gaps: leaderboard, achievement
			// and graph to the left, and faq, quit and sound to the right. At a 1000-pixel width
			// (icon 146), sound starts at 500 + 292 + 25 = 817.
			if (GUI.Button(new Rect(Screen.width / 2 + iconHeight * 2 + 25, defSepHeight * 4.3f, iconHeight, iconHeight), "", "soundon")) {
				sound_off_flag = 1;
				// The static flag and the stored preference change together, so the drawn icon and
				// the saved setting always match.
				PlayerPrefs.SetInt("sound_off_flag", 1);
			}
		} else if (sound_off_flag != 0) {
			if (GUI.Button(new Rect(Screen.width / 2 + iconHeight * 2 + 25, defSepHeight * 4.3f, iconHeight, iconHeight), "", "soundoff")) {
				sound_off_flag = 0;
				PlayerPrefs.SetInt("sound_off_flag", 0);
			}
		}

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (GUI.Button(new Rect(Screen.width / 2 + iconHeight + 15, defSepHeight * 4.3f, iconHeight, iconHeight), "", "quit"))
				Application.Quit();
		}
		
		if (Application.platform == RuntimePlatform.Android) {
			if (GUI.Button(new Rect(Screen.width / 2 + 5, defSepHeight * 4.3f, iconHeight, iconHeight), "", "faq")) {
				if (Application.platform == RuntimePlatform.Android)
					csScript.ShowFAQ();
			}
		}

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (GUI.Button(new Rect(Screen.width / 2 - iconHeight * 3 - 25, defSepHeight * 4.3f, iconHeight, iconHeight), "", "leaderboard")) {
				if (Application.platform == RuntimePlatform.Android)
					csScript.showLeaderboard((int)clear_num);
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    CallObjC.ShowLeaderboard();
			}

			if (GUI.Button(new Rect(Screen.width / 2 - iconWidth - 5, defSepHeight * 4.3f, iconHeight, iconHeight), "", "achievement")) {
				if (Application.platform == RuntimePlatform.Android) {
					// Android takes clear_num cast to int, while iPhone gets the long.
					csScript.UnlockAchievementAll((int)clear_num);
					csScript.ShowAchievement();
				}
                else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    CallObjC.UnlockAchievementAll(clear_num);
                    CallObjC.ShowAchievement();
                }
			}
		}
		
		if (GUI.Button(new Rect(Screen.width / 2 - iconHeight - 5, defSepHeight * 4.3f, iconHeight, iconHeight), "", "graph")) {
			// Progress is read fresh from PlayerPrefs here rather than from the cached clear_num.
			int myNowStage = PlayerPrefs.GetInt("stage1");
			if (Application.platform == RuntimePlatform.Android) {
				csScript.PostScore("clear_num", "" + myNowStage);
                
                csScript.CallWebView();
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) CallObjC.ShowWebView();
		}
        // While CallObjC.view is non-zero, a Back bar across the top 100 pixels closes the web
        // view.
        if (CallObjC.view != System.IntPtr.Zero && GUI.Button(new Rect(0, 0, Screen.width, 100), "Back")) {
            CallObjC.HideWebView();
        }

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (GUI.Button(new Rect(Screen.width / 2 + 5, defSepHeight * 3f, iconWidth, iconHeight), "", "more" + lang))
				if (Application.platform == RuntimePlatform.Android)
					csScript.CallAppliPromotion();
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    CallObjC.ShowAppliPromotion();
			// The badge's right edge lines up with the "more" button's right edge, and its height
			// is 0.41 of its width. It is drawn every frame, not only on a tap.
			if (isFirstOnToday)
				GUI.Label(new Rect(Screen.width / 2 + 5 + iconWidth - appliPromotionNewWidth, defSepHeight * 3f, appliPromotionNewWidth, appliPromotionNewWidth*0.41f), "", "appliPromotionNew");
		}
		
		if (Application.platform == RuntimePlatform.Android) {
			// Starts at the achievement icon's left edge and spans four icons through quit.
			if (GUI.Button(new Rect(Screen.width / 2 - iconWidth - 5, defSepHeight * 5.6f, iconSoundWidth, iconHeight), "", "2nd" + lang)) {
				if (Application.platform == RuntimePlatform.Android)
                    csScript.ShowOneShot2ndPage();
            }
		}
        

        // The back key on the title screen quits the app.
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
    }
}
