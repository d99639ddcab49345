/*
 * Runs one shot of a ball game through the shared static s_mode. In "ready", OnGUI turns the
 * pointer position into an aim angle and Update turns the pointer height on the left power bar
 * into power_rate. A touch-platform Fire1 press moves to "shot", and Update then pushes the ball
 * once and sets "shooting". The collider scripts later write "stage_clear" or "stage_failed", and
 * FixedUpdate turns the arrow to the aim angle.
 */
using UnityEngine;
using UnityScript.Lang;
using System;

[Serializable]
public class mainCameraScript : MonoBehaviour
{
	//スコア用スクリプト
	private CallJavaCode csScript;

	public GUIStyle style_stage_clear;
	public GUIStyle style_stage_failed;
	public GUIStyle style_stage;
	public int font_size = 32;
	
	// 横方向の表示領域数 本当は 320
	public static int sepWidth = 320;
	
	// 縦方向の表示領域数 本当は 480
	public static int sepHeight = 480;

	public static int powerYellowBarTop = 10;
	public static int powerYellowBarBottom = 100;

	public static string s_mode = "ready";

	public Texture2D powerYellowBarImage;
	public static Vector2 powerYellowBarImageOffset = new Vector2(0, 0);

	public int FORCE = 10000;
	public int FORCE_FIX = 8;
	public static float degree;
	public static float mouse_x;
	public static float mouse_y;
	public static float power_rate;

	public static float force_x;
	public static float force_z;

	public GameObject ball;
	public GameObject arrow;
	private NGUI_Controller ngui_Controller;

	public static int sound_off_flag = 0;

	public virtual void Awake()
	{
		if (!ball)
			ball = GameObject.FindWithTag ("ObjBall");
		if (!arrow)
			arrow = GameObject.FindWithTag ("ObjArrow");

		s_mode = "ready";

		//  Scene名末尾4文字を取得。
		string str = Application.loadedLevelName;

		// Stage numbers come from the scene name's tail: for "stage0101", characters 5–6 give
		// "01", so now_stage is 1, and the last three give 101, minus 100, so now_sub_stage is 1.
		startMenu.now_stage = UnityBuiltins.parseInt (str.Substring (str.Length - 4, 2));
		startMenu.now_sub_stage = UnityBuiltins.parseInt (str.Substring (str.Length - 3, 3)) - 100;

		sound_off_flag = PlayerPrefs.GetInt ("sound_off_flag");

		//スコア用スクリプトのGetComponentを行う
		csScript = GameObject.Find ("remover_holl").GetComponent ("CallJavaCode") as CallJavaCode;
		
		if (Application.platform == RuntimePlatform.Android) {
		}
	}
	
	// Use this for initialization
	public virtual void Start()
	{
		ngui_Controller = (NGUI_Controller) FindObjectOfType (typeof(NGUI_Controller));
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if (!ngui_Controller.IsHint()) {
			// Only a pointer in the left two tenths, between the bar's top and bottom, sets power:
			// at Screen.height 800 the bar spans 160 to 560, so mouse_y 360 gives 1 - 200/400 =
			// 0.5, with the top giving 1 and the bottom 0.
			if (mouse_x < sepWidth*2 && mouse_y >= powerYellowBarTop && mouse_y <= powerYellowBarBottom) {
				powerYellowBarImageOffset = new Vector2 (0, (mouse_y-3));
				power_rate = 1 - (mouse_y - powerYellowBarTop) / (powerYellowBarBottom - powerYellowBarTop);
			}
			
			// The offset starts at (0,0), and while it is still zero the bar image is sent down to
			// y 2000 until the pointer first sets it.
			if (powerYellowBarImageOffset.y == 0) {
				powerYellowBarImageOffset = new Vector2 (0, 2000);
			}
			
			bool isTouch;
			if(Application.platform == RuntimePlatform.IPhonePlayer)
				isTouch = true;
			else if(Application.platform == RuntimePlatform.Android)
				isTouch = true;
			else
				isTouch = false;
			
			if (isTouch) {
				if (s_mode == "ready" && Input.GetButtonDown("Fire1")) {
					s_mode = "shot";
					ngui_Controller.HideBtnShot();
				}
			}
			
			if (s_mode == "shot" && ball != null) {
				// power_rate is applied twice, so the push scales with
				// FORCE*FORCE_FIX*power_rate²: at rate 0.5 that is 10000*8*0.25 = 20000, split by
				// the sine and cosine of the aim angle.
				force_x = -(FORCE * Mathf.Sin(degree2radian(degree)) * power_rate);
				force_z = +(FORCE * Mathf.Cos(degree2radian(degree)) * power_rate);
				force_x = force_x * FORCE_FIX * power_rate;
				force_z = force_z * FORCE_FIX * power_rate;
				
				ball.rigidbody.AddForce(force_x, 0, -force_z);
				// Leaving "shot" in the same frame keeps the force to one push per shot.
				s_mode = "shooting";
			}
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (Input.GetButtonDown ("Fire2")) {
				// Sub-stage 1 becomes 102 and so "stage0102", while at or past s_clear_num play
				// returns to stage0101.
				Application.LoadLevel (startMenu.now_sub_stage >= startMenu.s_clear_num ? "stage0101" : getUnityFileName(startMenu.now_sub_stage + 101));	//now_sub_stage+index
			}
		}
		
		if (sound_off_flag == 0) {
			audio.volume = 0.5F;
		} else {
			if(sound_off_flag != 0) {
				audio.Stop();
			}
		}
	}

	public virtual void FixedUpdate()
	{
		Quaternion rot_arrow = Quaternion.Euler(new Vector3(0, degree, 0));

		if (arrow != null)
			arrow.rigidbody.MoveRotation (rot_arrow);
	}


	public virtual float degree2radian(float input)
	{
		return input * Mathf.PI / 180f;
	}

	// コンポーネントのデフォルト矩形
	// 画面解像度による計算が必要
	// http://unity3d.com/support/documentation/ScriptReference/Screen-resolution.html
	public virtual void OnGUI() {
		if (!ngui_Controller.IsHint ()) {
			sepWidth = Screen.width / 10;
			sepHeight = Screen.height / 10;
			
			powerYellowBarTop = sepHeight * 2;
			powerYellowBarBottom = sepHeight * 7;
			
			// イベント
			Event e = Event.current;
			
			// 座標
			mouse_x = e.mousePosition.x;
			mouse_y = e.mousePosition.y;
			if (ball != null && s_mode == "ready") {
				Vector3 p = camera.WorldToScreenPoint (ball.rigidbody.position);
				
				// Because mouse_x must exceed two tenths, this means: right of the bar, at or
				// below two tenths high, and outside the top-right box sepHeight wide and four
				// tenths tall.
				if (!(mouse_x > sepWidth * 2 && mouse_y < sepHeight * 2) && !(mouse_x <= sepWidth * 2) && (!(mouse_x < Screen.width - sepHeight) || !(mouse_y < sepHeight * 4))) {
					// The ball's y is flipped from bottom-up screen space to top-down GUI space: a
					// pointer straight above the ball gives 90°, so the angle after subtracting 90
					// is 0.
					degree = Mathf.Atan2 (Screen.height - p.y - mouse_y, p.x - mouse_x) * Mathf.Rad2Deg;
					degree -= 90;
				}
			}
			
			if (powerYellowBarImage != null) {
				DrawPowerBarYellow (powerYellowBarImage, powerYellowBarImageOffset, sepWidth * 2, sepHeight * 5);
			}
			
			if (s_mode == "stage_clear") {
				GUI.Label (new Rect (0, sepHeight, Screen.width, sepHeight * 2), "", style_stage_clear);
			} else if (s_mode == "stage_failed") {
				GUI.Label (new Rect (0, sepHeight, Screen.width, sepHeight * 2), "", style_stage_failed);
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("stageselect");
		}
		
	}

	public static string getUnityFileName(int sub_stage) {
		return "stage0" + String.Format ("{0,0:D3}", sub_stage);
	}

	public virtual void DrawPowerBar(Texture2D image, Vector2 pos, int width, int height)
	{
		GUI.Label(new Rect(pos.x, pos.y, width, height), image);
	}
	
	public virtual void DrawPowerBarYellow(Texture2D image, Vector2 pos, int width, int height)
	{
		GUI.Label(new Rect(pos.x, pos.y, width, height), image);
	}
}
