/*
 * Checks the player's movement, mouse look, rune pickup, charging, damage, and interaction with
 * the banner and the alter. Some results are read from Player's static fields (ammo, GotRune,
 * RuneType, able_to_fire), and these outlive a scene change made through the menus. Other results
 * come from the player's transform, the Player component's isDead and isVictory flags, canvases
 * and GUI.drawn.
 */
using UnityEngine;
using Xunit;

public class PlayerTests {
	[Fact]
	public void WalksOnTheGroundAndLooksWithTheVerticalAngleClamped () {
		Game.Load();
		Game.player.transform.position = new Vector3(0, 3, 0);
		// Dropped from a height of 3, the player comes to rest at y = 1 within 30 frames and is
		// grounded.
		Game.Run(30);
		Assert.Equal(1, Game.player.transform.position.y, 3);
		Assert.True(Game.player.GetComponent<CharacterController>().isGrounded);
		// Mouse X of 9 for one frame turns the player 90 degrees, so walking forward moves along
		// +x: 1.2 over 10 frames, 0.12 per frame.
		Game.Hold("Mouse X", 9, 1);
		Game.Hold("Vertical", 1, 10);
		Game.Near(new Vector3(1.2f, 1, 0), Game.player.transform.position);
		Game.Hold("Mouse Y", 10, 10);
		// Mouse Y of 10 for 10 frames leaves the pitch at 300, that is -60; the yaw of 90 from the
		// earlier turn is kept.
		Assert.Equal(new Vector3(300, 90, 0), Round(Game.player.transform.localEulerAngles));
	}

	[Fact]
	public void MouseXOnlyAndMouseYOnlyModesTurnOneAxis () {
		Game.Load();
		Camera camera = Game.player.GetComponent<Camera>();
		camera.axes = Camera.RotationAxes.MouseX;
		Input.SetAxis("Mouse Y", 3);
		// In MouseX mode the Mouse Y axis set just before has no effect. Mouse X of 2 for 2 frames
		// gives 40 degrees of yaw, the same 10 degrees per unit per frame as the 9 giving 90
		// above.
		Game.Hold("Mouse X", 2, 2);
		Assert.Equal(new Vector3(0, 40, 0), Round(Game.player.transform.localEulerAngles));
		camera.axes = Camera.RotationAxes.MouseY;
		Input.SetAxis("Mouse X", 2);
		Game.Hold("Mouse Y", -3, 3);
		// In MouseY mode the held Mouse X is ignored, the yaw stays 40, and the pitch ends at 60,
		// the mirror of 300 above.
		Assert.Equal(new Vector3(60, 40, 0), Round(Game.player.transform.localEulerAngles));
	}

	/// <summary>
	/// Euler angles come back with float error, so they are rounded to whole degrees before exact
	/// comparison.
	/// </summary>
	static Vector3 Round (Vector3 v) => new Vector3(System.MathF.Round(v.x), System.MathF.Round(v.y), System.MathF.Round(v.z));

	[Fact]
	public void WalkingIntoARuneTakesItAndASecondIsNotTaken () {
		Game.Load();
		Game.Hold("Horizontal", 1, 20);
		Assert.True(Player.GotRune);
		Assert.Equal("Sqaure", Player.RuneType);
		Assert.Equal(3, Player.ammo);
		// Taking the rune parents it to the player's transform.
		Assert.Same(Game.player.transform, Game.Find("RuneSquare").transform.parent);
		Game.Hold("Horizontal", -1, 50);
		Assert.Equal("Sqaure", Player.RuneType);
		// Walking back over RuneCircle while holding a rune leaves it unparented, and RuneType
		// keeps the first value.
		Assert.Null(Game.Find("RuneCircle").transform.parent);
		Game.Press("Escape");
		Game.Find("Pause Menu").GetComponent<Pause_Menu_Button>().QuitLevel();
		Game.Find("Main Menu").GetComponent<MainMenu>().BeginLevel();
		Game.Run(1);
		// Going through the pause menu and main menu loads the level again; after one frame ammo
		// reads 0 and RuneSquare can be taken again.
		Assert.Equal(0, Player.ammo);
		Game.Hold("Horizontal", 1, 20);
		Assert.Same(Game.player.transform, Game.Find("RuneSquare").transform.parent);
	}

	[Fact]
	public void ChargeGrowsToThreeAndTheBarScalesWithIt () {
		Game.Load();
		Game.Hold("Vertical", 1, 20);
		Game.Run(10);
		Assert.Equal(1, Charge_Bar.ChargeDisplay, 3);
		// After 10 frames the charge is 1 and the bar's x scale is 1/3, so the bar scales as
		// charge / 3.
		Assert.Equal(1 / 3f, Game.Find("Charge Bar").transform.localScale.x, 3);
		Assert.False(Player.able_to_fire);
		Game.Run(22);
		Assert.Equal(3, Charge_Bar.ChargeDisplay);
		Assert.True(Player.able_to_fire);
		Assert.Equal("MaterialOn MaterialOn MaterialOn", Game.Lights);
	}

	[Fact]
	public void EnemyContactsCostHpAndTheSecondKills () {
		Game.Load();
		// 250 idle frames leave the player alive. After walking forward and 100 more frames,
		// isDead is set and the Death Screen canvas is on.
		Game.Run(250);
		Assert.False(Game.script.isDead);
		Game.Hold("Vertical", 1, 20);
		Game.Run(100);
		Assert.True(Game.script.isDead);
		Assert.True(Game.On("Death Screen"));
		EscapeDoesNothingAndTheOtherEndingStaysHidden(() => Game.script.isVictory = true, "Victory Screen");
	}

	/// <summary>Once the game has ended one way, Escape does not pause and the other ending's screen does not show.</summary>
	static void EscapeDoesNothingAndTheOtherEndingStaysHidden (System.Action other_ending, string other_screen) {
		// After an ending, Escape leaves the time scale at 1, and raising the other ending's flag
		// for a frame does not enable its screen.
		Game.Press("Escape");
		Assert.Equal(1, Time.timeScale);
		other_ending();
		Game.Run(1);
		Assert.False(Game.On(other_screen));
	}

	/// <summary>Walks diagonally into the interactable at (±6, -6).</summary>
	static void WalkTo (float side) {
		// Horizontal stays set while Hold drives Vertical, so the two combine into a diagonal
		// walk. It is cleared afterwards because Hold resets only Vertical.
		Input.SetAxis("Horizontal", side);
		Game.Hold("Vertical", -1, 44);
		Input.SetAxis("Horizontal", 0);
	}

	[Fact]
	public void EAtTheBannerRuinsItsThirdMaterialAndThePromptCloses () {
		Game.Load();
		WalkTo(1);
		Assert.Contains("Press E to Interact", GUI.drawn);
		Game.Press("E");
		// E at the banner replaces only its third material, with one named ruined, and does not
		// win the game.
		Assert.Equal(new[] { "Banner Cloth", "Banner Trim", "ruined" }, System.Array.ConvertAll(Game.Find("Banner").GetComponent<Renderer>().materials, m => m.name));
		Assert.False(Game.script.isVictory);
		Game.Run(50);
		// Fifty frames after the interaction the prompt is no longer drawn.
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void EAtTheAlterWinsAndShowsTheVictoryScreen () {
		Game.Load();
		WalkTo(-1);
		Game.Press("E");
		Assert.True(Game.script.isVictory);
		Game.Run(1);
		// The Victory Screen canvas is enabled one frame after isVictory is set.
		Assert.True(Game.On("Victory Screen"));
		EscapeDoesNothingAndTheOtherEndingStaysHidden(() => Game.script.isDead = true, "Death Screen");
	}
}
