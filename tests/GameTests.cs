/*
 * Plays the game through the console host under xUnit, then checks the scripts' static fields,
 * PlayerPrefs, scene objects and the host's printed lines. Each test gets a new Host in its
 * constructor, with Console output sent to a StringWriter. Run clears that writer, feeds commands
 * to Execute and returns only their output; Press and Shoot are built on Run. The helpers look
 * objects up by name among the objects the last load made, and a localScale x of 0 counts as
 * hidden.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh host, with empty PlayerPrefs, and plays through its commands.
/// </summary>
public class GameTests : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public GameTests() {
		// Redirected before the Host is built, so even the title scene's load line goes to the
		// StringWriter rather than the console.
		Console.SetOut(output);
		host = new Host();
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	string Run(params string[] commands) {
		// Cleared so the result holds only these commands' echoed lines ("> ...") and what they
		// printed.
		output.GetStringBuilder().Clear();
		// Execute is called directly, so a FormatException or ArgumentException that Main would
		// catch fails the test instead.
		foreach (string command in commands) host.Execute(command);
		return output.ToString();
	}

	/// <summary>
	/// Clicks the middle of what the GUI draws, in one more frame, with this text or style.
	/// </summary>
	string Press(string drawn) {
		// "frames 1" gives a fresh OnGUI pass, since "gui" prints only the last one. First throws,
		// failing the test, when no drawn line holds the text, and the first match wins; a button
		// with empty text and style quit is picked with "\"\" quit".
		string line = Run("frames 1", "gui").Split('\n').First(l => l.Contains(drawn));
		// Takes the first parenthesised group, the rect as x, y, width, height with two decimals
		// under the invariant culture the Host sets; "(211.20, 200.00, 57.60, 40.00)" gives 211.2,
		// 200, 57.6, 40.
		float[] rect = Regex.Match(line, @"\((.*?)\)").Groups[1].Value.Split(", ").Select(float.Parse).ToArray();
		// Centre, truncated: 211.2 + 28.8 = 240 and 200 + 20 = 220 give "click 240 220".
		// Host.Pointer flips y against Screen.height and Event.mousePosition flips it back, so
		// GUI.Button tests that same point.
		return Run("click " + (int)(rect[0] + rect[2] / 2) + " " + (int)(rect[1] + rect[3] / 2));
	}

	/// <summary>
	/// Aims at the hole, sets full power and shoots.
	/// </summary>
	void Shoot() {
		// The pointer at 240 330 gives degree 0 and the one at 50 160 gives power_rate 1, as the
		// aiming and power-bar tests check. 432 660 is BtnShot.
		Run("pointer 240 330", "frames 1", "pointer 50 160", "frames 2", "click 432 660", "frames 1");
	}

	static Transform Transform(string name) {
		return GameObject.Find(name).transform;
	}

	static float Scale(string name) {
		// Hidden widgets have a localScale x of 0 here.
		return Transform(name).localScale.x;
	}

	static string Label(string name) {
		return ((UILabel)GameObject.Find(name).GetComponent("UILabel")).text;
	}

	static AudioSource Audio() {
		return (AudioSource)GameObject.Find("mainCamera").GetComponent("AudioSource");
	}

	static bool Gravity(string name) {
		return GameObject.Find(name).rigidbody.useGravity;
	}

	[Fact]
	public void StartOnTheTitleLoadsTheStageSelect() {
		Assert.Contains("scene stageselect", Press("start_en"));
	}

	[Fact]
	public void SoundButtonSavesTheFlagThatStagesPlayBy() {
		// Pressing the button drawn with soundon saves sound_off_flag 1. A stage loaded afterwards
		// has its AudioSource stopped, though the stub starts every AudioSource playing.
		Press("soundon");
		Assert.Equal(1, PlayerPrefs.GetInt("sound_off_flag"));
		Run("load stage0104", "frames 1");
		Assert.False(Audio().isPlaying);
		Run("load startmenu");
		Press("soundoff");
		Assert.Equal(0, PlayerPrefs.GetInt("sound_off_flag"));
		Run("load stage0104", "frames 1");
		Assert.True(Audio().isPlaying);
		Assert.Equal(0.5f, Audio().volume);
	}

	[Fact]
	public void AndroidTitleButtonsReachTheJavaSide() {
		PlayerPrefs.SetInt("stage1", 7);
		Assert.Contains("android ShowAds()", Run("platform Android", "load startmenu"));
		// The leaderboard call carries the saved stage1 value, 7.
		Assert.Contains("android showLeaderboard(7)", Press("leaderboard"));
		Assert.Contains("android PostScore(clear_num, 7)\nandroid CallWebView()", Press("graph"));
		Assert.Contains("quit", Press("\"\" quit"));
		Assert.True(host.quit);
	}

	[Fact]
	public void NewBadgeShowsOnTheFirstStartOfADayOnly() {
		Run("platform Android", "load startmenu");
		Assert.Contains("appliPromotionNew", Run("frames 1", "gui"));
		Run("load startmenu");
		Assert.DoesNotContain("appliPromotionNew", Run("frames 1", "gui"));
		// A stored day number other than today's, as GetIsFirstOnToday builds it (year * 10000 +
		// month * 100 + day), makes the next title load a first start again.
		PlayerPrefs.SetInt("last_day", 20200101);
		Run("load startmenu");
		Assert.Contains("appliPromotionNew", Run("frames 1", "gui"));
	}

	[Fact]
	public void BackKeyOnTheTitleQuits() {
		Assert.Contains("quit", Run("key Escape"));
		Assert.True(host.quit);
	}

	[Fact]
	public void StageSelectOpensStagesUpToTheProgressAndOneMore() {
		PlayerPrefs.SetInt("stage1", 6);
		string page = Run("load stageselect", "frames 1", "gui");
		Assert.Contains("\"7\"", page);
		Assert.DoesNotContain("\"8\"", page);
		// The echoed "> click ..." line has no "scene", so this fails only if a load line is
		// printed.
		Assert.DoesNotContain("scene", Press("(211.20, 200.00"));
		Assert.Contains("scene stage0107", Press("\"7\""));
		// No frame runs in between, so "gui" still prints the click frame's pass: Load ran Awake
		// and Start for the stage, but no OnGUI.
		Assert.Contains("Now Loading...", Run("gui"));
	}

	[Fact]
	public void StageSelectPagesEndAtStage125() {
		PlayerPrefs.SetInt("stage1", 200);
		Run("load stageselect");
		Press("\"51 -\"");
		Assert.Contains("\"100\"", Run("frames 1", "gui"));
		Press("\"101-\"");
		string page = Run("frames 1", "gui");
		Assert.Contains("\"125\"", page);
		Assert.DoesNotContain("\"126\"", page);
	}

	[Fact]
	public void TopAndBackKeyReturnToTheTitle() {
		Run("load stageselect");
		Assert.Contains("scene startmenu", Press("\"TOP\""));
		Assert.Contains("scene startmenu", Run("load stageselect", "key Escape"));
	}

	[Fact]
	public void StageStartsFromItsSceneName() {
		// Host.Load takes "stage0" plus 101 to 225: "stage0105".Substring(6) is "105".
		Run("load stage0105");
		Assert.Equal(5, startMenu.now_sub_stage);
		Assert.Equal("stage 5", Label("LblStageNum"));
		Assert.NotEqual(0, Scale("BtnShot"));
		Assert.Equal(0, Scale("BtnNext"));
		Assert.Equal(0, Scale("BtnShare"));
	}

	[Fact]
	public void PointerInTheAimingAreaTurnsTheArrow() {
		// 330 from the top becomes mousePosition.y 800 - 330 = 470 on the 480 by 800 screen the
		// Host sets.
		Run("load stage0104", "pointer 240 330", "frames 2");
		Assert.Equal(0, mainCameraScript.degree, 3);
		Run("pointer 100 600", "frames 2");
		Assert.Equal(-90, mainCameraScript.degree, 3);
		// Euler(0, -90, 0) turns -90 degrees about y, so its y component is sin(-45°) ≈ -0.707.
		Assert.Equal(Quaternion.Euler(0, -90, 0).y, Transform("arrow").rotation.y, 3);
		Run("pointer 50 330", "frames 2", "pointer 300 100", "frames 2");
		Assert.Equal(-90, mainCameraScript.degree, 3);
	}

	[Fact]
	public void DegreeLabelShowsTwoDigitsAndTheSign() {
		Run("load stage0104", "pointer 50 330");
		// degree is static and is set directly, so the label's format is tested apart from aiming.
		mainCameraScript.degree = 45.05f;
		Run("frames 1");
		Assert.Equal("45.05", Label("LblDegree"));
		mainCameraScript.degree = -0.37f;
		Run("frames 1");
		Assert.Equal("-0.37", Label("LblDegree"));
	}

	[Fact]
	public void PowerBarSetsThePowerFromTopToBottom() {
		Run("load stage0104", "pointer 50 160", "frames 2");
		Assert.Equal(1, mainCameraScript.power_rate, 3);
		Run("pointer 50 560", "frames 2");
		Assert.Equal(0, mainCameraScript.power_rate, 3);
		Run("pointer 50 600", "frames 2");
		Assert.Equal(0, mainCameraScript.power_rate, 3);
	}

	[Fact]
	public void ShotPushesTheBallOnceByAngleAndPower() {
		Run("load stage0104", "pointer 100 600", "frames 1", "pointer 50 360", "frames 2", "click 432 660");
		Assert.Equal(0, Scale("BtnShot"));
		Run("frames 2");
		// Aimed along +x at half power: 10000 * 8 * 0.5 * 0.5 for one step of 0.02 s.
		Vector3 velocity = GameObject.Find("ball").rigidbody.velocity;
		Assert.Equal(400, velocity.x, 1);
		Assert.Equal(0, velocity.z, 1);
		Assert.Equal("shooting", mainCameraScript.s_mode);
	}

	[Fact]
	public void BallInTheHoleClearsTheStageOnlyDuringAShot() {
		// touch sends OnCollisionStay to remover_holl with a Collision naming the ball's collider,
		// then runs a frame. In "ready" mode this must not clear the stage.
		Run("load stage0105", "touch remover_holl ball");
		Assert.Equal("ready", mainCameraScript.s_mode);
		Assert.Equal(0, Scale("BtnNext"));
		Run("load stage0105");
		Shoot();
		Assert.Contains("stage_clear", Run("touch remover_holl ball", "gui"));
		Assert.Equal("stage_clear", mainCameraScript.s_mode);
		Assert.NotEqual(0, Scale("BtnNext"));
		Assert.Equal(0, Scale("BtnShare"));
		Assert.Equal(5, PlayerPrefs.GetInt("stage1"));
	}

	[Fact]
	public void ClearSavesProgressOnlyBeyondTheBest() {
		PlayerPrefs.SetInt("stage1", 9);
		Run("load stage0105");
		Shoot();
		Run("touch remover_holl ball");
		// Progress 9 is above the cleared stage 5, so it stays.
		Assert.Equal(9, PlayerPrefs.GetInt("stage1"));
	}

	[Fact]
	public void ClearOfTheLastStageOffersNoNext() {
		Run("load stage0225");
		Shoot();
		Run("touch remover_holl ball");
		Assert.Equal(0, Scale("BtnNext"));
	}

	[Fact]
	public void ClearOnAndroidPostsTheScoreAndSharesTheStage() {
		Run("platform Android", "load stage0105");
		Shoot();
		Assert.Contains("android PostScore(clear_num, 5)", Run("touch remover_holl ball"));
		Assert.NotEqual(0, Scale("BtnShare"));
		Assert.Contains("android Share(5)", Run("click 240 400"));
	}

	[Fact]
	public void BallInTheRemoverDuringAShotFailsTheStage() {
		Run("load stage0104");
		Shoot();
		Assert.Contains("stage_failed", Run("touch remover ball", "gui"));
		Assert.Equal("stage_failed", mainCameraScript.s_mode);
		// The ball was destroyed; Host.Find prints this for a name no live object has.
		Assert.Contains("ball is not in the scene", Run("show ball"));
	}

	[Fact]
	public void OverlayButtonsLoadTheNextStageRetryAndTheMenu() {
		Run("load stage0104");
		Shoot();
		Run("touch remover_holl ball");
		// After a clear, 432 660 presses Next. The later clicks run in the new stage 105, where
		// 432 570 retries it and 432 480 opens the stage select.
		Assert.Contains("scene stage0105", Run("click 432 660"));
		Assert.Contains("scene stage0105", Run("click 432 570"));
		Assert.Contains("scene stageselect", Run("click 432 480"));
	}

	[Fact]
	public void HintButtonShowsTheHintAndAnyPressClosesIt() {
		Run("load stage0102", "click 432 390");
		// The backdrop is shown by stretching its x scale to the screen width, 480.
		Assert.Equal(Screen.width, Scale("HalfDarkBG"));
		Assert.NotEqual(0, Scale("Hint1"));
		Assert.Equal("stage2", ((UISprite)GameObject.Find("Hint1").GetComponent("UISprite")).spriteName);
		Run("click 240 200");
		Assert.Equal(0, Scale("HalfDarkBG"));
		Assert.Equal(0, Scale("Hint1"));
	}

	[Fact]
	public void StageOneOpensItsHintOnceAndStagesWithoutOneHaveNoButton() {
		Run("load stage0101");
		Assert.Equal(Screen.width, Scale("HalfDarkBG"));
		// A second load of stage 1 in the same run must not open the hint again.
		Run("load stage0101");
		Assert.Equal(0, Scale("HalfDarkBG"));
		Assert.NotEqual(0, Scale("BtnHint"));
		Run("load stage0104");
		Assert.Equal(0, Scale("BtnHint"));
	}

	[Fact]
	public void EscapeInAStageGoesToTheStageSelect() {
		Assert.Contains("scene stageselect", Run("load stage0104", "key Escape"));
	}

	[Fact]
	public void TouchPlatformShootsWithFire1AndSkipsAheadWithFire2() {
		Run("load stage0104", "button Fire1");
		Assert.Equal("ready", mainCameraScript.s_mode);
		Run("platform Android", "load stage0104", "button Fire1");
		Assert.Equal("shooting", mainCameraScript.s_mode);
		Assert.Equal(0, Scale("BtnShot"));
		Assert.Contains("scene stage0105", Run("button Fire2"));
		// Fire2 on the last stage, 225, wraps to 101.
		Assert.Contains("scene stage0101", Run("load stage0225", "button Fire2"));
	}

	[Fact]
	public void RotatingObstacleEasesTowardItsTurningTarget() {
		// add finds the script class by name in the game's assembly and gives it a Collider and a
		// Rigidbody with gravity off. The 50 frames bring Time.time from 0 to about 1.0, since
		// loads don't reset it.
		Run("load stage0104", "add stage0160 spinner 0 0 0", "frames 50");
		Quaternion rotation = Transform("spinner").rotation;
		// For a turn about y alone, y = sin(θ/2) and w = cos(θ/2), so 2·atan2(y, w) gives θ.
		float yaw = 2 * Mathf.Atan2(rotation.y, rotation.w) * Mathf.Rad2Deg;
		// With Time.time near 1 the yaw must lie between -9 and -1 degrees.
		Assert.InRange(yaw, -Time.time * 10 + 1, -1);
	}

	[Fact]
	public void SlidingObstacleAndLoopMoveAsTheirCodeSays() {
		Run("load stage0104", "add stage0189 slider 0 2 3", "frames 25");
		// At Time.time 0.5 this is 5 + 30·sin(0.5) ≈ 19.38.
		Assert.Equal(5 + 30 * Math.Sin(Time.time), Transform("slider").position.x, 3);
		Assert.Equal(3, Transform("slider").position.z);
		Run("add stage0193 loop 0 0 0", "frames 199");
		Assert.Equal(new Vector3(-40, -5, -100), Transform("loop").position);
		Run("frames 150");
		Assert.Equal(new Vector3(35, -5, -100), Transform("loop").position);
		Run("frames 1");
		Assert.Equal(new Vector3(35, -5, -99.5f), Transform("loop").position);
		// The circling obstacle keeps the phase lag of its starting depth: 1.4 radians at z=20.
		Run("add stage0180 wheel 0 0 20", "frames 25");
		Assert.Equal(30 * Math.Sin(Time.time - 1.4f), Transform("wheel").position.y, 3);
		Assert.Equal(50 * Math.Cos(Time.time - 1.4f) - 70, Transform("wheel").position.z, 3);
	}

	[Fact]
	public void GravityBoxesSwitchGravityAtTheirEdges() {
		// Add turns gravity off, so true after one frame means the scripts turned it on at these
		// places.
		Run("load stage0104", "add stage0199 first 5 -25 78", "add stage0203 second 5 29 45", "frames 1");
		Assert.True(Gravity("first"));
		Assert.True(Gravity("second"));
		Transform("first").position = new Vector3(5, -25, 77);
		Transform("second").position = new Vector3(5, 29, 44);
		Run("frames 1");
		Assert.False(Gravity("first"));
		Assert.False(Gravity("second"));
	}

	[Fact]
	public void PlatformFallsWhenTheBallLandsOnItDuringAShot() {
		Run("load stage0104", "add stage0170 platform 0 0 0", "touch platform ball");
		Assert.False(Gravity("platform"));
		Shoot();
		Run("touch platform ball");
		Assert.True(Gravity("platform"));
	}

	[Theory]
	[InlineData("stage0211", 0)]
	[InlineData("stage0220", 0)]
	[InlineData("stage0214", 5)]
	public void TeleportCarriesWhatEntersPoleFromToPoleTo(string script, float height) {
		// enter sends OnTriggerStay to poleFrom with the ball's collider. The ball should land at
		// poleTo's x and z, at a height that depends on the script.
		Run("load stage0104", "add " + script + " poleTo 30 5 -60", "add " + script + " poleFrom 0 0 0", "enter poleFrom ball");
		Assert.Equal(new Vector3(30, height, -60), Transform("ball").position);
	}
}
