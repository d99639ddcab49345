/*
 * Acts as the goal collider: it destroys what touches it, and a ball in flight sets "stage_clear".
 * It then shows or hides the next and share buttons, stores a new best sub-stage under "stage1",
 * and reports scores and rankings through the Android or iPhone bridge.
 */
using UnityEngine;
using System;

[Serializable]
public class remover_clear : MonoBehaviour
{
	public static int clear_num = 1;

	//スコア用スクリプト
	private CallJavaCode csScript;
	private NGUI_Controller ngui_Controller;

	public virtual void Awake()
	{
		// PlayerPrefs.GetInt returns 0 for an absent key, so with no saved progress the first
		// clear counts as a new best.
		clear_num = PlayerPrefs.GetInt ("stage1");
	}
	
	public virtual void Start()
	{
		if (Application.platform == RuntimePlatform.Android) {
			csScript = this.GetComponent ("CallJavaCode") as CallJavaCode;
		}
		ngui_Controller = (NGUI_Controller) FindObjectOfType (typeof(NGUI_Controller));
	}

	public virtual void  OnCollisionStay(Collision collisionInfo)
	{
		string hit = collisionInfo.collider.gameObject.name;
		Destroy(collisionInfo.collider.gameObject);
		if (mainCameraScript.s_mode == "shooting" && hit == "ball") {
			mainCameraScript.s_mode = "stage_clear";
			// The last sub-stage has no next one, so both follow-up buttons are hidden.
			if (startMenu.now_sub_stage >= startMenu.s_clear_num) {
				ngui_Controller.HideBtnNext();
				ngui_Controller.HideBtnShare();
			} else {
				ngui_Controller.ShowBtnNext();
				if (Application.platform == RuntimePlatform.Android) {
					ngui_Controller.ShowBtnShare();
				}
			}
			// Only a sub-stage beyond the stored best is saved and posted as a score.
			if (startMenu.now_sub_stage > clear_num) {
				PlayerPrefs.SetInt ("stage1", startMenu.now_sub_stage);
				if (Application.platform == RuntimePlatform.Android) {
					csScript.PostScore("clear_num", "" + startMenu.now_sub_stage);
				} else if(Application.platform == RuntimePlatform.IPhonePlayer){
					CallObjC.PostScore(startMenu.now_sub_stage);
				}
			}
			// Ranking and achievements are sent on every clear, not only on a new best, and
			// csScript is assigned and used only on Android.
			if (Application.platform == RuntimePlatform.Android) {
				csScript.submitRanking(startMenu.now_sub_stage);
				csScript.UnlockAchievementAll(startMenu.now_sub_stage);
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				CallObjC.SubmitRanking(startMenu.now_sub_stage);
				CallObjC.UnlockAchievementAll(startMenu.now_sub_stage);
			}
			
		}
	}
}
