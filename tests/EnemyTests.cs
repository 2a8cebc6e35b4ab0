/*
 * Checks the scene object named "Enemy" against a player placed by hand: its yaw and step toward a
 * player it sees, then its tracking_player flag and how long it keeps moving after losing sight.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests {
	[Fact]
	public void AnEnemyThatSeesThePlayerFacesItWithACompassYawAndMovesToward () {
		Game.Load();
		Transform enemy = Game.Find("Enemy").transform;
		foreach ((float x, float z) in new[] { (3f, -5f), (3f, -9f), (-3f, -9f), (-3f, -5f), (0f, -5f), (0f, -9.5f), (3f, -8f), (-3f, -8f) }) {
			Game.player.transform.position = new Vector3(x, 1, z);
			Vector3 before = enemy.position;
			Game.Run(1);
			float yaw = MathF.Atan2(x - before.x, z - before.z) * 180 / MathF.PI;
			Assert.Equal((yaw + 360) % 360, enemy.localEulerAngles.y, 1);
			// The 0.03 is one 0.02-second frame at the enemy_speed of 1.5 set in MainLevel.
			Assert.Equal(Vector3.Distance(before, Game.player.transform.position) - 0.03f, Vector3.Distance(enemy.position, Game.player.transform.position), 3);
		}
	}

	[Fact]
	public void AfterLosingSightItTracksThePlayerUntilTheTimeout () {
		Game.Load();
		Game.Run(1);
		Game.player.transform.position = new Vector3(-9, 1, -5);
		Transform enemy = Game.Find("Enemy").transform;
		Vector3 start = enemy.position;
		Game.Run(50);
		Assert.True(enemy.GetComponent<Animator>().GetBool("tracking_player"));
		Assert.Equal(1.5f, Vector3.Distance(start, enemy.position), 1);
		Game.Run(100);
		Vector3 stopped = enemy.position;
		Game.Run(20);
		Assert.Equal(stopped, enemy.position);
		// 4.5 is the 3-second tracking_timeout at 1.5 per second; the 0.6 below is 20 frames of
		// 0.03.
		Assert.Equal(4.5f, Vector3.Distance(start, stopped), 1);
		Game.player.transform.position = new Vector3(stopped.x, 1, -3);
		Game.Run(1);
		Game.player.transform.position = new Vector3(-9, 1, -5);
		Vector3 seen_again = enemy.position;
		Game.Run(20);
		Assert.Equal(0.6f, Vector3.Distance(seen_again, enemy.position), 1);
	}
}
