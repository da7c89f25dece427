/*
 * Drive the scene through Game and the stub engine and check what the player would see: driving,
 * steering, firing cooldown, spawning, damage, wrecks, score, the HUD and game over. The
 * constructor reloads level 0 and clicks Play before each test, so every test starts from a
 * running game. Tests either send typed commands through Game.Run or call Engine.Frame directly
 * for single frames. Static engine state such as PlayerPrefs, Random.source and Time.timeScale is
 * not reset by the reload, so it carries over from earlier tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {

	/// <summary>
	/// These look the object up by name on each use, so they follow a reloaded scene.
	/// </summary>
	static TankController Tank => Engine.Find ("Tank").GetComponent<TankController> ();
	static Spawner Spawner => Engine.Find ("Spawner").GetComponent<Spawner> ();
	static ScoreManager Score => Engine.Find ("ScoreManager").GetComponent<ScoreManager> ();
	/// <summary>
	/// Heading is signed, so a small turn the other way reads as a negative angle rather than one
	/// near 360.
	/// </summary>
	static float Heading => Mathf.DeltaAngle (0, Tank.transform.eulerAngles.z);

	public JobTests () {
		Game.Start ();
		Game.Run ("click Play");
	}

	static GameObject Place (GameObject prefab, float ahead) {
		// The obstacle goes ahead along -y, the way the tank drives, with ahead 0 placing it on
		// top of the tank.
		return UnityEngine.Object.Instantiate (prefab, Tank.transform.position + new Vector3 (0, -ahead, 0), Quaternion.identity);
	}

	[Fact]
	public void LevelLoadsPausedAndPlayStartsIt () {
		// Starting again reloads the level, so this test sees the scene before the constructor's
		// Play click.
		Game.Start ();
		Assert.Equal (0, Time.timeScale);
		Game.Run ("click Play");
		Assert.Null (Engine.Find ("Dev"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Engine.Find ("Controllers").activeInHierarchy);
	}

	[Fact]
	public void TankDrivesSlowingAndSteersWithTheCameraBelow () {
		// One second is 32 frames.
		Game.Run ("wait 1");
		Assert.Equal (-2.01, Tank.ForwardSpeed, 0.001);
		Assert.Equal (-2, Tank.transform.position.y, 0.01);
		Assert.Equal (Tank.transform.position.y - 5, Engine.Find ("Camera").transform.position.y);
		Game.Run ("steer -1 1");
		// With a speed near -2.02 this expects a heading of about 11 degrees after one second of
		// steering.
		Assert.Equal (Tank.ForwardSpeed * -5.5, Heading, 0.1);
		Game.Run ("steer 1 1");
		Assert.Equal (0, Heading, 0.1);
		Game.Run ("steer -1 5");
		Assert.True (Tank.transform.position.z < 0);
		Game.Run ("steer 1 15");
		Assert.True (Tank.transform.position.z > 0);
	}

	[Fact]
	public void TurnButtonsTurnTheTankAndTheFirstClickHidesHints () {
		Assert.True (Engine.Find ("Right").GetComponent<SpriteRenderer> ().enabled);
		// The drag sends OnMouseDrag to Left in each of its 32 frames.
		Game.Run ("drag Left 1");
		Assert.False (Engine.Find ("Right").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (11, Heading, 0.2);
		Game.Run ("drag Right 1");
		Assert.Equal (0, Heading, 0.2);
	}

	[Fact]
	public void SpaceAndFireShareOneCooldownShownByTheIndicator () {
		foreach (var fire in new[] { "key space", "click Fire" }) {
			Game.Run (fire);
			Assert.Equal (Color.red, Tank.ReadyToFire.color);
			// Both further fire inputs fall inside the cooldown, so Assert.Single still finds
			// exactly one bullet.
			Game.Run ("click Fire");
			Game.Run ("key space");
			Assert.Single (Engine.objects, o => o.name == "Bullet(Clone)");
			// The waits add up, so grey is checked at 1.5 s, white at 3.5 s and green at 5 s after
			// the shot.
			foreach (var (seconds, colour) in new[] { (1.5, Color.grey), (2, Color.white), (1.5, Color.green) }) {
				Game.Run ("wait " + seconds);
				Assert.Equal (colour, Tank.ReadyToFire.color);
			}
		}
	}

	[Fact]
	public void BulletFliesAheadAndOnceClearTakesTheTanksSpeed () {
		Game.Run ("key space");
		var bullet = Engine.Find ("Bullet(Clone)");
		Game.Run ("wait 0.5");
		var y = bullet.transform.position.y;
		// After half a second the bullet's speed is 2.5 times the tank's, about 5.05 per second
		// for a speed of -2.02.
		Assert.Equal (Tank.ForwardSpeed * -2.5, bullet.GetComponent<BulletObject> ().Speed, 0.05);
		Game.Run ("wait 1");
		Assert.Equal (y - 5, bullet.transform.position.y, 0.05);
	}

	[Fact]
	public void SpawnerPlacesTheRolledObstacleEveryFourSecondsUnlessFrozen () {
		// A fixed seed makes the obstacle rolls the same on every run.
		UnityEngine.Random.source = new System.Random (1);
		var names = new[] { "Enemy(Clone)", "Wall(Clone)", "Sign(Clone)", "Box(Clone)" };
		var placed = new List<GameObject> ();
		// The count starts at 2 because Game.Start and the Play click each ran one frame, and a
		// spawn at frame % 128 == 0 means one every 128 frames of 1/32 s, which is 4 s.
		for (int frame = 2; placed.Count < 12; frame++) {
			var before = Engine.objects.ToList ();
			// Refilling health every frame keeps the game from ending while the loop runs.
			Tank.Health = 320;
			Engine.Frame ();
			foreach (var o in Engine.objects.Except (before).Where (o => names.Contains (o.name))) {
				Assert.Equal (0, frame % 128);
				// Rolls 2 to 5 map in order to Enemy, Wall, Sign and Box.
				Assert.Equal (names[Spawner.RandomSpawn - 2], o.name);
				placed.Add (o);
			}
		}
		Assert.Equal (4, placed.DistinctBy (o => o.name).Count ());
		// The first obstacle came 44 s before the last, longer than the 20 s its prefab was given.
		Assert.DoesNotContain (placed[0], Engine.objects);
		// With health at 0 the game stops, and no new obstacle may appear in the next 10 s.
		Tank.Health = 0;
		Game.Run ("wait 10");
		Assert.DoesNotContain (Engine.objects.Except (placed), o => names.Contains (o.name));
	}

	[Fact]
	public void CrashesCostHealthByTagAndHealthRegeneratesToTheCap () {
		foreach (var (prefab, damage) in new[] { (Spawner.Tank, 150), (Spawner.Wall, 50), (Spawner.Box, 40), (Spawner.Sign, 25) }) {
			Tank.Health = 320;
			// Ahead 0 overlaps the tank, so the single frame that follows delivers the crash.
			Place (prefab, 0);
			Engine.Frame ();
			Assert.Equal (320 - damage, Tank.Health);
		}
		Game.Run ("wait 1");
		// The last crash left 295, so one second of regeneration adds 6.
		Assert.Equal (301, Tank.Health);
		Game.Run ("wait 5");
		Assert.Equal (320, Tank.Health);
	}

	[Fact]
	public void ObstaclesHitByTankOrBulletShowTheirWreckAndNoLongerHurt () {
		var struck = Place (Spawner.Sign, 0);
		Game.Run ("key space");
		// The box 3 units ahead is left for the bullet fired just before.
		var shot = Place (Spawner.Box, 3);
		Game.Run ("wait 0.5");
		foreach (var wreck in new[] { struck, shot }) {
			Assert.Equal ("Untagged", wreck.tag);
			Assert.Equal (wreck.GetComponent<ObjectKiller> ().DeadTexture, wreck.GetComponent<SpriteRenderer> ().sprite);
		}
		var health = Tank.Health;
		// On the tank the wreck causes no damage, so regeneration alone raises health.
		shot.transform.position = Tank.transform.position;
		Engine.Frame ();
		Assert.True (Tank.Health > health);
	}

	[Fact]
	public void EnemyTanksExplodeAndScoreOnlyWhenShot () {
		Game.Run ("key space");
		// The enemy hit by the bullet is 4 ahead; the one placed on the tank is only rammed.
		var shot = Place (Spawner.Tank, 4);
		Game.Run ("wait 0.5");
		var rammed = Place (Spawner.Tank, 0);
		Game.Run ("wait 0.25");
		Assert.Equal ("Untagged", shot.tag);
		Assert.Equal ("tank", rammed.tag);
		Assert.Equal (100, Score.Score);
		Assert.Equal ("enemy_destroy", rammed.GetComponent<Animator> ().state);
		Assert.Equal (2, Engine.objects.Count (o => o.name == "Blow(Clone)"));
	}

	[Fact]
	public void HudDrawsHealthAndScoreAndKeepsBestOnceBeaten () {
		// Best carries over from earlier tests in memory, so the score is set 50 above it to beat
		// it.
		var best = PlayerPrefs.GetInt ("Best") + 50;
		Tank.Health = 200;
		Score.Score = best;
		Engine.Frame ();
		// The first drawn item is the health bar, whose width equals health; the third is the
		// score label.
		Assert.Equal (Tank.Health, GUI.drawn[0].rect.width);
		Assert.Equal ("Score: " + best, GUI.drawn[2].what);
		Score.Score = 10;
		Engine.Frame ();
		Assert.Equal ("Score: 10 Best: " + best, Score.DText.text + " " + Score.BestText.text);
	}

	[Fact]
	public void HealthBelowOneShowsOverFreezingTimeUntilAClickReloads () {
		// A health of exactly 1 is not below one, so the screen stays hidden until 0.5.
		Tank.Health = 1;
		Engine.Frame ();
		Assert.False (Tank.Over.activeSelf);
		Tank.Health = 0.5f;
		Game.Run ("wait 1");
		Assert.True (Tank.Over.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Game.Run ("click");
		// A further frame runs after the click before the reloaded scene is checked.
		Engine.Frame ();
		Assert.NotNull (Engine.Find ("Dev"));
		Assert.Equal (320, Tank.Health);
	}

	[Fact]
	public void RoadTilesShareASpriteAndRenewBelowTheTank () {
		var sprite = Engine.Find ("Road").GetComponent<SpriteRenderer> ().sprite;
		Assert.Contains (sprite.name, "Green Yellow");
		Assert.Equal (sprite, Engine.Find ("Road2").GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (-24, Engine.Find ("Road(Clone)").transform.position.y);
		while (Tank.transform.position.y > -13) Engine.Frame ();
		Game.Run ("wait 1.9");
		Assert.NotNull (Engine.Find ("Road"));
		Game.Run ("wait 0.2");
		Assert.Null (Engine.Find ("Road"));
	}

	[Fact]
	public void QuitEndsTheProgram () {
		Game.Start ();
		// The click sets the flag that ends the loop in Program.cs.
		Game.Run ("click Quit");
		Assert.True (Application.quit);
	}
}
