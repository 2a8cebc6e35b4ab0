/*
 * Checks the menu, pause and quit scripts and the scene data they rely on. It loads either
 * main_menu or the main level, calls button methods directly, and reads the results through
 * Engine.level, Engine.quit, Time.timeScale, canvas enabled flags and the GUI.drawn list.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void BeginLevelLoadsTheMainLevelAndQuitGameEnds () {
		Game.Load("main_menu");
		MainMenu menu = Game.Find("Main Menu").GetComponent<MainMenu>();
		// QuitGame only sets Engine.quit. The menu object is still found afterwards, so BeginLevel
		// can be called on it.
		menu.QuitGame();
		Assert.True(Engine.quit);
		menu.BeginLevel();
		Assert.Equal("Main Level", Engine.level);
		Assert.Null(Game.Find("Main Menu"));
	}

	[Fact]
	public void LevelGenLoadsBothRoomsAndPlacesTheStartRoom () {
		Game.Load();
		// One frame lets Level_Gen run. It holds the generic room as a loaded asset but places
		// only the start room, at (10, 0, 10).
		Game.Run(1);
		Level_Gen level_gen = Game.Find("Level Generator").GetComponent<Level_Gen>();
		Assert.Equal("Generic_Room", level_gen.generic_room.name);
		Assert.Equal(new Vector3(10, 0, 10), Game.Find("Player_Start_Room(Clone)").transform.position);
		Assert.Null(Game.Find("Generic_Room(Clone)"));
	}

	[Fact]
	public void ControllerOverlayPausesAndItsButtonResumes () {
		Game.Load("main_menu");
		Game.Press("Escape");
		Assert.Equal(0, Time.timeScale);
		// A button shows up in GUI.drawn with its text in brackets, while GUI.clicked is set to
		// the bare text.
		Assert.Equal(new[] { "Game is paused!", "[Click me to unpause]" }, GUI.drawn);
		GUI.clicked = "Click me to unpause";
		Game.Run(2);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void PauseMenuPausesShowsControlsAndContinues () {
		Game.Load();
		Pause_Menu_Button pause = Game.Find("Pause Menu").GetComponent<Pause_Menu_Button>();
		Game.Press("Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.On("Pause Menu"));
		// This pause uses the Pause Menu canvas and draws nothing through GUI until
		// Controls_Button is pressed and a frame has run.
		Assert.Empty(GUI.drawn);
		pause.Controls_Button();
		Game.Run(1);
		// The controls list is five drawn lines, one of them the E key for interacting.
		Assert.Equal(5, GUI.drawn.Count);
		Assert.Contains("Interact: E", GUI.drawn);
		pause.Continue_Button();
		Game.Run(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.On("Pause Menu"));
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void PauseMenuQuitResumesTimeAndLoadsTheMenu () {
		Game.Load();
		Game.Press("Escape");
		Game.Find("Pause Menu").GetComponent<Pause_Menu_Button>().QuitLevel();
		// QuitLevel, called while paused, has to put the time scale back to 1 before the menu
		// loads.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("main_menu", Engine.level);
	}

	[Fact]
	public void QuitScriptReturnsToTheMenu () {
		Game.Load();
		// QuitScript sits on the Death Screen object and returns to the menu without the player
		// having died.
		Game.Find("Death Screen").GetComponent<QuitScript>().QuitLevel();
		Assert.Equal("main_menu", Engine.level);
	}

	[Fact]
	public void SceneDataIsPlacedAndSnapPointsClearAtStart () {
		Game.Load();
		RoomScript room = Game.Find("Room").GetComponent<RoomScript>();
		Assert.Equal(4, room.snap_points.Length);
		SnapPoint snap_point = room.snap_points[3].GetComponent<SnapPoint>();
		// Marking the last of the four snap points as attached shows that one frame clears the
		// flag. Its connector_num equals its index, 3.
		snap_point.attached_to = true;
		Game.Run(1);
		Assert.False(snap_point.attached_to);
		Assert.Equal(3, snap_point.connector_num);
		Assert.NotNull(Game.Find("RuneCircle").GetComponent<Rune>());
		Assert.NotNull(Game.Find("RuneCircle").GetComponent<Wobble>());
	}
}
