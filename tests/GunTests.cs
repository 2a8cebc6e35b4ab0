/*
 * Checks the gun through the Game helpers: ammo, the charge display, the beam's light, line points
 * and end colour, the three gun lights, and enemy removal. Every test starts from a freshly loaded
 * scene, and all but the first take the rune and charge fully before firing. The beam is read
 * through its LineRenderer positions, which go from two points to three once the shot bounces.
 */
using UnityEngine;
using Xunit;

public class GunTests {
	[Fact]
	public void Fire1WhileUnableOrPausedSpendsNothingAndStartsNoBeam () {
		Game.Load();
		// Fire1 is pressed three times: before the rune is taken, after walking onto it but before
		// the charge completes, and while paused by Escape.
		Game.Press("Fire1");
		Game.Hold("Vertical", 1, 20);
		Game.Press("Fire1");
		Game.Run(32);
		Game.Press("Escape");
		Game.Press("Fire1");
		// Three is the ammo that taking the rune gives, so none of the presses spent a round.
		Assert.Equal(3, Player.ammo);
		Assert.False(Game.Find("Beam").GetComponent<Light>().enabled);
	}

	[Fact]
	public void AShotStartsTheBeamAtTheGunAndKillsTheEnemyWhenTheTipArrives () {
		Game.Load();
		Game.TakeRuneAndCharge();
		Game.Hold("Mouse X", 18, 1);
		Vector3 gun = Game.Find("Gun").transform.position;
		Game.Press("Fire1");
		Assert.Equal(2, Player.ammo);
		// One shot moves ammo from 3 to 2 and drops the charge display from 3 to 0.1.
		Assert.Equal(0.1f, Charge_Bar.ChargeDisplay, 3);
		Assert.True(Game.Find("Beam").GetComponent<Light>().enabled);
		// The gun's position is read before firing, so the beam's first point must start where the
		// gun was.
		Game.Near(gun, Game.beam.positions[0]);
		Game.Run(1);
		Assert.Equal("MaterialOn MaterialOn MaterialOff", Game.Lights);
		Game.Run(6);
		Assert.NotNull(Game.Find("Enemy"));
		Game.Run(10);
		// The enemy is still there 7 frames after the shot and gone by 17, so the kill follows the
		// tip's arrival, not the press.
		Assert.Null(Game.Find("Enemy"));
	}

	[Fact]
	public void TheLastShotDropsTheRuneAndAnotherCanBeTaken () {
		Game.Load();
		Game.TakeRuneAndCharge();
		for (int shot = 0; shot < 3; shot++) {
			Game.Press("Fire1");
			Game.Run(31);
		}
		Assert.Equal(0, Player.ammo);
		Assert.False(Player.GotRune);
		Assert.Equal("None", Player.RuneType);
		Assert.Null(Game.Find("RuneTriangle"));
		Assert.Equal("MaterialOff MaterialOff MaterialOff", Game.Lights);
		// Walking back 19 frames and then left 25 frames reaches RuneCircle, which refills ammo to
		// 3.
		Game.Hold("Vertical", -1, 19);
		Game.Hold("Horizontal", -1, 25);
		Assert.Equal("Circle", Player.RuneType);
		Assert.Equal(3, Player.ammo);
	}

	[Fact]
	public void TheBeamBouncesUpToMaxBouncesThenShrinksAndFades () {
		Game.Load();
		Game.TakeRuneAndCharge();
		Game.Hold("Mouse X", -4.5f, 1);
		float z = Game.player.transform.position.z;
		Game.Press("Fire1");
		float fired = Time.time;
		// Stops as soon as a third point appears, or after 30 frames.
		for (int frame = 0; frame < 30 && Game.beam.positions.Length == 2; frame++) {
			Game.Run(1);
		}
		Game.Near(new Vector3(z - 9.5f, 1, 9.5f), Game.beam.positions[1]);
		Vector3 bounce = Game.beam.positions[2] - Game.beam.positions[1];
		// The bounce direction is normalised by its length, so it must be the 45 degree unit
		// vector.
		Game.Near(new Vector3(-0.707f, 0, -0.707f), bounce / Vector3.Distance(bounce, Vector3.zero));
		Game.Run(60);
		Assert.False(Game.Find("Beam").GetComponent<Light>().enabled);
		Assert.Equal(Game.beam.positions[0], Game.beam.positions[1]);
		Assert.Equal(-9.5f, Game.beam.positions[1].z, 3);
		// Frames are taken as 0.02 s long. If Time.time were 1.2 and fired 0, (1.97 - 1.2) / 0.02
		// = 38.5, cast to 38 frames, landing just before 1.97 s.
		Game.Run((int)((fired + 1.97f - Time.time) / 0.02f));
		Assert.Equal(1, Game.beam.end_color.a);
		Game.Run(10);
		// Ten frames later, about 0.2 s, the end alpha has fallen from 1 into 0.8 to 0.9.
		Assert.InRange(Game.beam.end_color.a, 0.8f, 0.9f);
	}

	[Fact]
	public void ABounceThatReachesAnEnemyKillsIt () {
		Game.Load();
		Game.TakeRuneAndCharge();
		Game.Hold("Mouse X", 4.5f, 1);
		Game.Press("Fire1");
		Game.Run(40);
		Assert.Null(Game.Find("Hidden Enemy"));
	}
}
