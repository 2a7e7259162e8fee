// Each test loads the example's scene and plays frames through its own frame step.
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test;
	/// Application.quitting is static and Quit only ever sets it true, so without this reset one
	/// quitting test would leak into the next.
	/// </summary>
	public GameTests() => Application.quitting = false;

	/// <summary>
	/// Returns the first scene object with that exact name, or null, in which case callers like
	/// Switched fail with a NullReferenceException rather than an assertion message.
	/// </summary>
	static GameObject Find(string name) => GameObject.scene.Find(o => o.name == name);

	/// <summary>
	/// Each string is handed unchanged to Game.Frame as one frame, so Play("a", "") is two frames:
	/// one with the a key held, one with nothing held.
	/// </summary>
	static void Play(params string[] lines)
	{
		foreach (var line in lines)
			Game.Frame(line);
	}

	static void Repeat(int times, string line)
	{
		for (int i = 0; i < times; i++)
			Game.Frame(line);
	}

	/// <summary>
	/// Takes three frames: the trigger is entered, the keys are held for one frame, then the
	/// trigger is left; the key is therefore released while the exit frame runs.
	/// </summary>
	static void Press(string player, string tag, string keys) => Play($"enter {player} {tag}", keys, $"exit {player} {tag}");

	/// <summary>
	/// The name is passed as the assertion message so a failure reports which object had the wrong
	/// active state.
	/// </summary>
	static void Switched(bool on, params string[] names)
	{
		foreach (var name in names)
			Assert.True(Find(name).active == on, name);
	}

	[Fact]
	public void TitleMenuDrawsItsButtonsAndStartsOrQuits()
	{
		// GUI.drawn is a static list and the assertion compares it whole, so any leftover or extra
		// draw call would fail the check.
		Game.Load("title");
		Play("");
		Assert.Equal(new[] { "label \"Time in Chaos\" (300, 300, 200, 25)", "button \"Quit\" (600, 400, 100, 25)", "button \"Start\" (400, 400, 100, 25)" }, GUI.drawn);
		// The point (450, 410) falls inside the Start button, which spans x 400 to 500 and y 400
		// to 425 under Rect.Contains' half-open bounds, but outside Quit, which starts at x 600.
		Play("click 450 410");
		Assert.Equal("sandbox", Game.level);
		Assert.False(Application.quitting);
		Game.Load("title");
		// The point (650, 410) lies only in the Quit button, and the level is expected to stay
		// title.
		Play("click 650 410");
		Assert.True(Application.quitting);
		Assert.Equal("title", Game.level);
	}

	[Fact]
	public void DoctorWalksJumpsToHisCapFallsUntilGroundAndStopsAtAWall()
	{
		Game.Load("sandbox");
		var doctor = Find("Doctor").transform;
		// Starting from the origin, one frame of a moves the Doctor one unit left and flips his x
		// scale to -1; d then brings both back.
		Play("a");
		Assert.Equal(new Vector3(-1, 0, 0), doctor.position);
		Assert.Equal(-1, doctor.localScale.x);
		Play("d");
		Assert.Equal(new Vector3(0, 0, 0), doctor.position);
		Assert.Equal(1, doctor.localScale.x);
		Repeat(5, "w");
		Assert.Equal(5, doctor.position.y);
		Play("w", "", "");
		// Five held w frames raise him to 5, but one more w and two idle frames bring him down to
		// 1.25.
		Assert.Equal(1.25f, doctor.position.y);
		Play("enter Doctor Ground", "");
		Assert.Equal(1.25f, doctor.position.y);
		// walking off the ground drops him
		Play("exit Doctor Ground", "enter Doctor Ground", "");
		Assert.Equal(0, doctor.position.y);
		// in the air a still moves him left, and his facing stays
		Play("w", "w a");
		Assert.Equal(-1, doctor.position.x);
		Assert.Equal(1, doctor.localScale.x);
		Play("enter Doctor Collider Right", "d");
		Assert.Equal(-1, doctor.position.x);
		Play("exit Doctor Collider Right", "d");
		Assert.Equal(0, doctor.position.x);
	}

	[Fact]
	public void DoctorsSonicKeyAndETriggersChangeThePast()
	{
		Game.Load("sandbox");
		Press("Doctor", "FutureBoxOne", "e");
		Switched(false, "pastBlockOne");
		Press("Twilight", "sonic", "space");
		Play("enter Doctor sonic");
		Switched(false, "futureSonic");
		Press("Doctor", "FutureBoxOne", "e");
		Switched(true, "pastBlockOne");
		// FindChild only searches direct children by name, so this checks the block's immediate
		// "collide right" child.
		Assert.True(Find("pastBlockOne").transform.FindChild("collide right").active);
		Press("Doctor", "FutureBoxTwo", "e");
		Switched(true, "pastBlockTwoB");
		Assert.True(Find("pastBlockTwoB").transform.FindChild("collide right").active);
		Press("Twilight", "key", "space");
		Play("enter Doctor key");
		Switched(false, "futureKey");
		Assert.False(Find("futureKey").transform.GetChild(6).active);
		Press("Doctor", "Chest", "e");
		Switched(false, "futureChest");
		Switched(true, "futureOil");
		Press("Doctor", "Oil", "e");
		Switched(false, "futureOil");
		Switched(true, "pastOil");
	}

	[Fact]
	public void TwilightWalksJumpsToHerCapLandsOnABoxAndStopsAtAWall()
	{
		Game.Load("sandbox");
		var twilight = Find("Twilight").transform;
		Play("left");
		// Twilight starts at (0, -20, 0), so her moves are read relative to y -20 rather than 0.
		Assert.Equal(new Vector3(-1, -20, 0), twilight.position);
		Assert.Equal(-1, twilight.localScale.x);
		Play("right");
		Assert.Equal(new Vector3(0, -20, 0), twilight.position);
		Assert.Equal(1, twilight.localScale.x);
		Repeat(7, "up");
		Assert.Equal(-13, twilight.position.y);
		Play("up", "", "");
		Assert.Equal(-16.75f, twilight.position.y);
		Play("enter Twilight Box", "");
		Assert.Equal(-16.75f, twilight.position.y);
		// walking off the box drops her
		Play("exit Twilight Box", "");
		Assert.Equal(-19.25f, twilight.position.y);
		Play("enter Twilight Box", "");
		Play("up", "up left");
		Assert.Equal(-1, twilight.position.x);
		Assert.Equal(1, twilight.localScale.x);
		Play("enter Twilight Collider Left", "left");
		Assert.Equal(-1, twilight.position.x);
	}

	[Fact]
	public void TwilightsSpaceAndTriggersChangeTheFuture()
	{
		Game.Load("sandbox");
		Press("Twilight", "sonic", "space");
		Switched(true, "futureSonic", "magicOne");
		Play("enter Twilight PastLeverOne", "space");
		Switched(false, "pastLeverOne", "pastGate1");
		Switched(true, "pastLeverOneOpen", "futureGate1");
		Play("space", "exit Twilight PastLeverOne");
		Switched(true, "futureLeverOne", "magicTwo");
		Switched(false, "futureGate1");
		Press("Twilight", "PastLeverTwo", "space");
		Switched(false, "BridgePartOne", "BridgePartTwo", "pastLeverTwo");
		Switched(true, "pastLeverTwoClosed");
		Press("Twilight", "key", "space");
		Switched(true, "futureKey", "magicThree");
		Assert.True(Find("futureKey").transform.GetChild(6).active);
		Press("Twilight", "Final Lever", "space");
		Switched(true, "magicFour", "futureLeverFinalOpen");
		Switched(false, "futureLeverFinal", "futureGate2");
		Press("Twilight", "Fix", "space");
		Switched(true, "futureRustyLever", "pastRustyLever", "pastGate2");
		Play("enter Doctor sonic");
		Press("Doctor", "Oil", "e");
		Switched(true, "pastOil");
		Play("enter Twilight Oil");
		Switched(false, "pastOil");
		Press("Twilight", "Fix", "space");
		Switched(false, "futureRustyLever", "pastRustyLever", "pastGate2");
		Switched(true, "futureFixedLever", "pastFixedLever");
		Play("enter Twilight TARDIS");
		Assert.Equal("Win", Game.level);
	}

	[Fact]
	public void VictoryBoxAloneDoesNotWinAndBothLeversOpenTheSecondGates()
	{
		Game.Load("sandbox");
		Play("enter Doctor VictoryBox", "");
		Assert.Equal("sandbox", Game.level);
		Press("Twilight", "Final Lever", "space");
		Play("enter Twilight Oil");
		Press("Twilight", "Fix", "space");
		Play("");
		Switched(false, "futureGate2", "pastGate2");
		Assert.False(Find("pastGate2").transform.FindChild("collide right").active);
	}

	[Fact]
	public void CamerasFollowTheirPlayerPastTheSlack()
	{
		Game.Load("sandbox");
		var main = Find("main camera").transform;
		var second = Find("second camera").transform;
		// Four frames of moving right leave both cameras at x 0 and the fifth moves them to 1, so
		// a player can drift four units before a camera follows.
		Repeat(4, "d right");
		Assert.Equal(0, main.position.x);
		Assert.Equal(0, second.position.x);
		Play("d right");
		Assert.Equal(1, main.position.x);
		Assert.Equal(1, second.position.x);
		Repeat(10, "a left");
		Assert.True(main.position.x < 0);
		Assert.True(second.position.x < 0);
		Repeat(3, "w up");
		Assert.True(main.position.y > 0);
		// Only the Doctor's keys raise the main camera; the second camera stays at y -20.
		Assert.Equal(-20, second.position.y);
	}

	[Fact]
	public void ScoreDrawsItsLabelAndZeroAtHalfSize()
	{
		Game.Load("sandbox");
		Play("");
		Assert.Equal(new[] { "texture scoreTexture (10, 10, 32, 16)", "texture zero (180, 10, 32, 16)" }, GUI.drawn);
	}

	[Fact]
	public void FloatingItemClimbsToItsTopAndComesBackDown()
	{
		Game.Load("sandbox");
		var item = Find("pastSonic");
		var start = item.transform.position;
		// The top position is read straight from the component, so the test does not depend on the
		// scene's numbers.
		var top = item.GetComponent<itemfloat>().topFloat;
		// The loop is capped at 12 frames so an item that never arrives fails the assertion below
		// instead of hanging; exact equality is reachable because MoveTowards lands exactly on its
		// target once within one step.
		for (int i = 0; i < 12 && item.transform.position != top; i++)
			Play("");
		Assert.Equal(top, item.transform.position);
		for (int i = 0; i < 12 && item.transform.position != start; i++)
			Play("");
		Assert.Equal(start, item.transform.position);
	}

	[Fact]
	public void WinScreenDrawsAndQuits()
	{
		Game.Load("Win");
		Play("");
		Assert.Equal(new[] { "label \"Yay you win!\" (300, 300, 200, 25)", "button \"Quit\" (400, 400, 100, 25)" }, GUI.drawn);
		// The point (450, 410) is inside the Quit button, which on this screen sits at x 400 to
		// 500.
		Play("click 450 410");
		Assert.True(Application.quitting);
	}
}
