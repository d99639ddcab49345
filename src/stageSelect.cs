/*
 * Draws the stage-select screen with immediate-mode GUI. Three page buttons pick a block of 50
 * stages by setting startMenu.now_sub_stage and reloading this scene, and a 5-by-10 grid shows
 * that block. Stages beyond the player's progress are drawn as blank buttons that do nothing.
 * Picking an open stage stores it in startMenu.now_sub_stage and loads its scene.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class stageSelect : MonoBehaviour {
    CallJavaCode csScript;

	public GUIStyle style;
	public GUISkin gSkin;
	public Texture2D backdrop;

	bool isLoading;
	
	[System.NonSerialized]
	public static int clear_num = 0;
	
	public void Awake() {
		clear_num = PlayerPrefs.GetInt("stage1");
	
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
			clear_num = startMenu.s_clear_num;

		if (Application.platform == RuntimePlatform.Android) {
			// The Android bridge must sit on this same GameObject. Feed and ads are hidden here,
			// and the feed is shown again on the way back to the start menu.
			csScript = (CallJavaCode)GetComponent("CallJavaCode");
			csScript.hideGameFeed();
			csScript.HideAds();
		}
	}

    public void Start() {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            CallObjC.HideGameFeed();
    }
  
  	public void OnGUI() {
        if (gSkin) GUI.skin = gSkin;

		GUIStyle bgStyle = new GUIStyle();
		bgStyle.normal.background = backdrop;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", bgStyle);

		int defSepWidth = Screen.width / 10;
		int defSepHeight = Screen.height / 10;

		if (GUI.Button(new Rect(defSepWidth * 0.9f, defSepHeight * 0.5f, defSepHeight * 2, defSepHeight), "TOP")) {
			if (Application.platform == RuntimePlatform.Android)
				csScript.showGameFeed();
			Application.LoadLevel("startmenu");
		}

		if (GUI.Button (new Rect (defSepWidth * 4.4f, defSepHeight * 0.5f, defSepWidth * 1.25f, defSepHeight), "1 -")) {
			startMenu.now_sub_stage = 1;
			Application.LoadLevel(Application.loadedLevelName);
		}

		if (GUI.Button (new Rect (defSepWidth * 6.15f, defSepHeight * 0.5f, defSepWidth * 1.25f, defSepHeight), "51 -")) {
			startMenu.now_sub_stage = 51;
			Application.LoadLevel(Application.loadedLevelName);
		}

		if (GUI.Button (new Rect (defSepWidth * 7.9f, defSepHeight * 0.5f, defSepWidth * 1.25f, defSepHeight), "101-")) {
			startMenu.now_sub_stage = 101;
			Application.LoadLevel(Application.loadedLevelName);
		}

		// (now_sub_stage - 1) / 50 is already integer division, so stage 67 gives 66 / 50 = 1 and
		// a base of 50.
		float oneFiftyStage = 50 * Mathf.Floor((startMenu.now_sub_stage-1) / 50);
		
		for (int i=0; i<50; i++) {
			
			// Caps the grid at s_clear_num stages; on the 101 page with a cap of 125, indices 0 to
			// 24 (stages 101 to 125) remain.
			if (i + oneFiftyStage >= startMenu.s_clear_num) continue;
			// Stage i + base + 1 is open when i + base <= clear_num, so with clear_num 3 stages 1
			// to 4 are playable; stage 1 is always open.
			if (!(i == 0 && oneFiftyStage == 0) && i + oneFiftyStage > stageSelect.clear_num) {
				// Column is i % 5 and row is i / 5, giving five columns spaced 1.75 units apart
				// and ten rows 0.7 units apart.
				if (GUI.Button(new Rect(defSepWidth * (0.9f + 1.75f * (i % 5)), defSepHeight * (1.8f + 0.7f * Mathf.Floor(i/5)), defSepWidth * 1.25f, defSepHeight * 0.65f), "")) {
					
				}
				continue;
			}
			float stageNum = i + 1 + oneFiftyStage;
			if (GUI.Button(new Rect(defSepWidth * (0.9f + 1.75f * (i % 5)), defSepHeight * (1.8f + 0.7f * Mathf.Floor(i/5)), defSepWidth * 1.25f, defSepHeight * 0.65f), "" + stageNum)) {
				isLoading = true;
				startMenu.now_sub_stage = (int)stageNum;
				if (Application.platform == RuntimePlatform.Android)
					csScript.hideGameFeed();
				// The scene number is the stage plus 100, so stage 7 loads "stage0107".
				Application.LoadLevel(getFileName(startMenu.now_stage, (int)stageNum + 100));
			}
		}

		if (isLoading) GUI.Label(new Rect(defSepWidth * 4, defSepHeight * 5, defSepWidth * 4, defSepHeight), "Now Loading...", "mainMenuTitle");
		
        if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Application.platform == RuntimePlatform.Android)
				csScript.showGameFeed();
            Application.LoadLevel("startmenu");
        }
    }
 
    public virtual string getFileName(int stage, int num) {
        // Only num shapes the name; "000" pads it to at least three digits.
        return "stage0" + num.ToString("000");
	}
}
