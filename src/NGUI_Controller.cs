/*
 * Lays out and drives the in-stage NGUI overlay. Start sizes and places the buttons, labels and
 * power bar in tenths of the screen, picks the stage's hint sprite, and may show that hint once on
 * a first run. Update refreshes the angle label from mainCameraScript.degree every frame. On a
 * click it raycasts from myCamera and acts on the named button it hit: it switches
 * mainCameraScript.s_mode, loads a scene or toggles the hint. Buttons and the hint are shown and
 * hidden by scaling them to zero and back rather than deactivating them, so the GameObject.Find
 * calls in the Show and Hide methods keep finding them, since Find skips inactive objects.
 */
using UnityEngine;

[System.Serializable]
public class NGUI_Controller : MonoBehaviour {
    UILabel lblPowerText;
    UILabel lblDegreeText;

    UISprite spriteHint;

    /// <summary>
    /// True when the current stage is listed in startMenu.hint1_arr; it decides whether the hint
    /// button is shown.
    /// </summary>
    bool hint_flag;
    /// <summary>
    /// True while the hint overlay is on screen. It makes the next click close the hint and blocks
    /// the hint and share branches in Update.
    /// </summary>
    bool hint_showing_flag;

    GameObject hintObj;

    public Camera myCamera;

    /// <summary>
    /// One tenth of the screen width and height, the unit for all placement and scaling here; both
    /// stay zero until Start has run.
    /// </summary>
    float sepWidth;
    float sepHeight;

    /// <summary>
    /// Only assigned on Android, and every use in this class sits behind the same platform check.
    /// </summary>
    CallJavaCode csScript;
    
    public void Start() {
        if (Application.platform == RuntimePlatform.Android)
            csScript = (CallJavaCode)FindObjectOfType(typeof(CallJavaCode));
        
        // Screen.width / 10 is integer division done before the float conversion, so a 1285-pixel
        // width gives 128.
        sepWidth = Screen.width / 10;
        sepHeight = Screen.height / 10;

        GameObject LblStageNum = GameObject.FindWithTag("LblStageNum");
        LblStageNum.transform.localPosition = new Vector3(-Screen.width / 2 + 10, Screen.height / 2, 0);
        UILabel LblStageNumUI = (UILabel)LblStageNum.GetComponent("UILabel");
        LblStageNumUI.text = "stage " + startMenu.now_sub_stage;

        GameObject LblPower = GameObject.FindWithTag("LblPower");
        LblPower.transform.localPosition = new Vector3(-Screen.width / 2 + 100, Screen.height / 2 - 130, 0);

        lblPowerText = (UILabel)LblPower.GetComponent("UILabel");

        // The hint button goes at the top of the right-hand column, above menu and retry.
        GameObject BtnHint = GameObject.Find("BtnHint");
        BtnHint.transform.localScale = new Vector3(sepHeight, sepHeight, 1.0f);
        BtnHint.transform.localPosition = new Vector3(sepWidth * 4, 10, 0);

        GameObject BtnMenu = GameObject.Find("BtnMenu");
        BtnMenu.transform.localScale = new Vector3(sepHeight, sepHeight, 1.0f);
        BtnMenu.transform.localPosition = new Vector3(sepWidth * 4, -sepHeight, 0);

        GameObject BtnRetry = GameObject.Find("BtnRetry");
        BtnRetry.transform.localScale = new Vector3(sepHeight, sepHeight, 1.0f);
        BtnRetry.transform.localPosition = new Vector3(sepWidth * 4, -sepHeight * 2 - 10, 0);

        // Shot and Next share one slot below retry, so a stage starts with Shot visible and Next
        // and Share collapsed.
        ShowBtnShot();
        HideBtnNext();
        HideBtnShare();

        GameObject PowerBar = GameObject.Find("PowerBar");
        PowerBar.transform.localScale = new Vector3(sepWidth * 3, sepHeight * 5, 1.0f);
        // The offset is a quarter of the bar's height. On a 720-pixel screen, sepHeight 72 gives a
        // 360 bar and an offset of 90, and the bar's y of 216 - 180 = 36 equals the 50 label's y.
        float powerBarOffset = PowerBar.transform.localScale.y / 4;
        PowerBar.transform.localPosition = new Vector3(-sepWidth * 5, sepHeight * 3 - powerBarOffset * 2, 0);

        GameObject lbl100 = GameObject.Find("Label100");
        GameObject lbl75 = GameObject.Find("Label75");
        GameObject lbl50 = GameObject.Find("Label50");
        GameObject lbl25 = GameObject.Find("Label25");

        // The labels step down one quarter bar each from sepHeight * 3; at 720 pixels they sit at
        // 216, 126, 36 and -54 for 100, 75, 50 and 25.
        lbl100.transform.localPosition = new Vector3(-sepWidth * 3.5f, sepHeight * 3, -2f);
        lbl75.transform.localPosition = new Vector3(-sepWidth * 3.5f, sepHeight * 3 - powerBarOffset * 1, -2f);
        lbl50.transform.localPosition = new Vector3(-sepWidth * 3.5f, sepHeight * 3 - powerBarOffset * 2, -2f);
        lbl25.transform.localPosition = new Vector3(-sepWidth * 3.5f, sepHeight * 3 - powerBarOffset * 3, -2f);

        GameObject LblDegreeTitle = GameObject.FindWithTag("LblDegreeTitle");
        LblDegreeTitle.transform.localPosition = new Vector3(-Screen.width / 2 + 100, -sepHeight * 2, 0);

        GameObject LblDegree = GameObject.FindWithTag("LblDegree");
        LblDegree.transform.localPosition = new Vector3(-Screen.width / 2 + 100, -sepHeight * 2 - 25, 0);

        lblDegreeText = (UILabel)LblDegree.GetComponent("UILabel");

        // Every match sets the same "Hint1" object; the stage-specific image comes from the sprite
        // name set below.
        for (int i = 0; i < startMenu.hint1_arr.Length; i++) {
            if (startMenu.now_sub_stage == startMenu.hint1_arr[i]) {
                hint_flag = true;
                hintObj = GameObject.Find("Hint1");
            }
        }

        GameObject objHintBG = GameObject.Find("HalfDarkBG");
        if (hint_flag) {
            // The dark backdrop starts collapsed in both branches; only ShowHint expands it.
            objHintBG.transform.localScale = new Vector3(0, 0, 1);    
            if (hintObj) {
                spriteHint = (UISprite)hintObj.GetComponent(typeof(UISprite));
                spriteHint.spriteName = "stage" + startMenu.now_sub_stage;
                // Only stage 1 has a Japanese variant, named "stage1_ja".
                if (startMenu.now_sub_stage == 1 && Application.systemLanguage == SystemLanguage.Japanese) spriteHint.spriteName += "_ja";
                hintObj.transform.localScale = new Vector3(0, 0, 1);
            }
            ShowHintBtn();
            // PlayerPrefs.GetInt returns 0 for a missing key, so the stage 1 hint opens by itself
            // on the first run; the stored 1 stops it from opening again.
            if (startMenu.now_sub_stage == 1 && PlayerPrefs.GetInt("is_first_exec") == 0) {
                hint_showing_flag = true;
                ShowHint();
                PlayerPrefs.SetInt("is_first_exec", 1);
            }
        } else {
            objHintBG.transform.localScale = new Vector3(0, 0, 1);
            if (hintObj) hintObj.transform.localScale = new Vector3(0, 0, 1);
            HideHintBtn();
        }
    }

    public void Update() {
        lblPowerText.text = string.Empty;
        // The angle is shown with two digits after the point by splitting hundredths, e.g. 45.37
        // gives 4537, shown as "45.37". The remainder is zero padded, so 45.05 shows as "45.05",
        // and the sign is put before the whole part, so -0.37 shows as "-0.37".
        int degreeInt = (int)Mathf.Floor(mainCameraScript.degree * 100);
        lblDegreeText.text = (degreeInt < 0 ? "-" : "") + Mathf.Abs(degreeInt / 100) + "." + Mathf.Abs(degreeInt % 100).ToString("00");

        // On Android the last entry in Input.touches supplies the position; with no touches it
        // stays at zero.
        Vector2 mousePos = Vector2.zero;
        if (Application.platform == RuntimePlatform.Android) {
            foreach (Touch touch in Input.touches) mousePos = touch.position;
        } else {
            mousePos = Input.mousePosition;
        }


        if (Input.GetMouseButtonDown(0)) {
            Ray ray = myCamera.ScreenPointToRay(mousePos);
            RaycastHit hit = new RaycastHit();

            // Buttons are matched by GameObject name, so renaming one in the scene silently
            // disables its branch; 500 is the ray length.
            if (Physics.Raycast(ray, out hit, 500)) {
                
                if (hit.collider.gameObject.name == "BtnShot") {
                    // Setting s_mode to "shot" hands control to mainCameraScript, and hiding the
                    // button stops it from being pressed again.
                    mainCameraScript.s_mode = "shot";
                    HideBtnShot();
                    return;
                } else if (hit.collider.gameObject.name == "BtnNext") {
                    // now_sub_stage + 101 is the next stage number plus the 100 that stageSelect
                    // also adds to stage numbers for scene names; stage 5 passes 106. The static
                    // counter is advanced afterwards so the loaded scene reads the new stage.
                    Application.LoadLevel(mainCameraScript.getUnityFileName(startMenu.now_sub_stage + 101));
                    mainCameraScript.s_mode = "ready";
                    startMenu.now_sub_stage++;
                    return;
                } else if (hit.collider.gameObject.name == "BtnRetry") {
                    // There is no return here, so execution continues to the hint-closing check
                    // below.
                    Application.LoadLevel(Application.loadedLevelName);
                } else if (hit.collider.gameObject.name == "BtnMenu") {
                    Application.LoadLevel("stageselect");
                    return;
                } else if (!hint_showing_flag && hit.collider.gameObject.name == "BtnHint") {
                    hint_showing_flag = true;
                    ShowHint();
                    return;
                } else if (!hint_showing_flag && hit.collider.gameObject.name == "BtnShare") {
                    if (Application.platform == RuntimePlatform.Android)
                        csScript.Share(startMenu.now_sub_stage);
                    return;
                }
            }

            // Any click during the hint closes it, whether the ray hit nothing or a branch that
            // did not return.
            if (hint_showing_flag) {
                hint_showing_flag = false;
                HideHint();
            }
        }
    }

    public virtual bool IsHint() {
        return hint_showing_flag;
    }

    public virtual void ShowHintBtn() {
        GameObject objHint = GameObject.Find("BtnHint");
        objHint.transform.localScale = new Vector3(sepHeight, sepHeight, 1);
    }

    public virtual void HideHintBtn() {
        GameObject objHint = GameObject.Find("BtnHint");
        objHint.transform.localScale = new Vector3(0, 0, 1);
    }

    public virtual void ShowBtnShot() {
        GameObject BtnShot = GameObject.Find("BtnShot");
        BtnShot.transform.localScale = new Vector3(sepHeight, sepHeight, 1.0f);
        // This is the same position as ShowBtnNext, so the two buttons take turns in one slot.
        BtnShot.transform.localPosition = new Vector3(sepWidth * 4, -sepHeight * 3 - 20, 0);
    }

    public virtual void HideBtnShot() {
        GameObject BtnShot = GameObject.Find("BtnShot");
        BtnShot.transform.localScale = new Vector3(0, 0, 1.0f);
    }

    public virtual void ShowBtnNext() {
        GameObject BtnNext = GameObject.Find("BtnNext");
        BtnNext.transform.localScale = new Vector3(sepHeight, sepHeight, 1.0f);
        BtnNext.transform.localPosition = new Vector3(sepWidth * 4, -sepHeight * 3 - 20, 0);
    }

    public virtual void HideBtnNext() {
        GameObject BtnNext = GameObject.Find("BtnNext");
        BtnNext.transform.localScale = new Vector3(0, 0, 1.0f);
    }

    public virtual void ShowHint() {
        GameObject objHintBG = GameObject.Find("HalfDarkBG");
        objHintBG.transform.localScale = new Vector3(Screen.width, Screen.height, 1);    
        // The hint is a square nine width-units on each side, over a backdrop that spans the whole
        // screen in pixels.
        if (hintObj) hintObj.transform.localScale = new Vector3(sepWidth * 9, sepWidth * 9, 1);
    }

    public virtual void HideHint() {
        GameObject objHintBG = GameObject.Find("HalfDarkBG");
        objHintBG.transform.localScale = new Vector3(0, 0, 1);    
        if (hintObj) hintObj.transform.localScale = new Vector3(0, 0, 1);
    }

    public virtual void ShowBtnShare() {
        GameObject objShare = GameObject.Find("BtnShare");
        // Unlike the other buttons, Share uses a fixed 100-pixel scale at the centre, whatever the
        // screen size.
        objShare.transform.localScale = new Vector3(100, 100, 1);
        objShare.transform.localPosition = new Vector3(0, 0, 0);
    }

    public virtual void HideBtnShare() {
        GameObject objShare = GameObject.Find("BtnShare");
        objShare.transform.localScale = new Vector3(0, 0, 1);
    }
}
