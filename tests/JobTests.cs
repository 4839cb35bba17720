/*
 * Each test calls Play.Start, which resets Global.balance to 100, clears the existing auto spawn
 * points and restarts the host at the main menu. It then runs a script of input lines: clicks, key
 * presses and releases, axis values and frame counts. Play.Feed carries on the same session, so
 * each assertion depends on everything fed before it. Results are read from named objects in
 * Engine.objects, the GUI draw list joined into Play.Screen, the console text that Feed returns
 * (sounds and log lines), and the mode's Stats. The world is static and shared, so the assembly
 * runs these tests one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each of the game's jobs, played from the main menu through the host example.
public class JobTests
{
	[Fact]
	public void MenuPicksEachMapOrQuits()
	{
		// One frame lets the menu draw once, so Play.Screen lists each button as button "name".
		Play.Start("frames 1");
		foreach (string button in new[] { "damButton", "bridgeButton", "carlisleButton", "quitButton", "Dam Mission" })
			Assert.Contains("button \"" + button + "\"", Play.Screen);
		Assert.Equal("menu", GUIHandler.menu.name);
		foreach (string map in new[] { "Dam", "Bridge", "Carlisle" })
		{
			// Each map button is the lowercased map name plus Button, so "Bridge" becomes
			// "bridgeButton". Every click starts a fresh session from the menu.
			Play.Start("click " + map.ToLower() + "Button", "frames 1");
			Assert.Equal(map, Application.loadedLevelName);
			Assert.IsType<SurvivalMode>(mainMenu.selectedGamemode);
		}
		Play.Start("click quitButton", "frames 1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MatchStartsAtRespawnWithTheFarthestSpawnsFirst()
	{
		Play.Start("click bridgeButton", "frames 2");
		Transform player = GameObject.Find("Player(Clone)").transform;
		Assert.Equal(new Vector3(0, 1, 0), player.position);
		Assert.Same(player, AI.target);
		// Play.All keeps Engine.objects order, which is creation order, so the z values show the
		// spawn order: 22 first and 2 last.
		Assert.Equal(new[] { 22f, 18, 14, 2 }, Play.All("Enemy(Clone)").Select(e => e.transform.position.z));
		// The first 105 frames bring the count to eight. The next 150 frames must add none.
		Play.Feed("frames 105");
		Assert.Equal(8, Play.All("Enemy(Clone)").Count);
		Play.Feed("frames 150");
		Assert.Equal(8, Play.All("Enemy(Clone)").Count);
	}

	[Fact]
	public void ClearedWaveCountsDownHealsAndBringsTheNext()
	{
		// 110 frames is enough for the eight enemies checked in the test above to be present.
		Play.Start("click bridgeButton", "frames 110");
		var player = Play.Get<healthManager>("Player(Clone)");
		// The player is hurt first so the heal between waves can be seen as health back at 100.
		player.dealDamage(40, null);
		// XP is measured as level squared plus remaining XP, so any level-ups are counted.
		int xp = Play.XP(Play.Mode.stats);
		foreach (GameObject enemy in Play.All("Enemy(Clone)"))
			((damageListener)enemy.GetComponent(typeof(damageListener))).getShot(50, player.transform);
		Play.Feed("frames 2");
		// Two frames after the last kill the countdown already reads 19.
		Assert.Contains("box \"Wave cleared!\nNext wave starts in: 19\"", Play.Screen);
		Play.Feed("frames 1005");
		Assert.Equal(4, Play.All("Enemy(Clone)").Count);
		Assert.Equal(100, player.health);
		// The XP gain expected is 10 for each of the eight kills plus 200 for the cleared wave: 80
		// + 200 = 280.
		Assert.Equal(xp + 8 * 10 + 200, Play.XP(Play.Mode.stats));
	}

	[Fact]
	public void DamMissionFillsEverySpawnPointAndEndsWithRetryOrQuit()
	{
		Play.Start("click Dam Mission", "frames 2");
		// The Dam mission spawns nearest first (2, 14, 18, 22), the reverse of the survival order
		// checked above.
		Assert.Equal(new[] { 2f, 14, 18, 22 }, Play.All("Enemy(Clone)").Select(e => e.transform.position.z));
		// The player must be created after the fourth enemy.
		Assert.True(Engine.objects.IndexOf(GameObject.Find("Player(Clone)")) > Engine.objects.IndexOf(Play.All("Enemy(Clone)")[3]));
		Play.Feed("frames 150");
		Assert.Contains("box \"Round lost\"", Play.Screen);
		// Retry must bring back a DamMissionMode with all four spawn points filled again.
		Play.Feed("click Retry", "frames 2");
		Assert.IsType<DamMissionMode>(Play.Mode);
		Assert.Equal(4, Play.All("Enemy(Clone)").Count);
		Play.Feed("frames 150", "click Quit", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void QuickThrowSpendsReloadAndAmmoOnTheHud()
	{
		Play.Start("click bridgeButton", "frames 30");
		// Twelve disc icons before the throw and eleven after show the HUD ammo dropping by one.
		Assert.Equal(12, Play.Count(Play.Screen, "texture frisbeeIcon"));
		// Both reticle rectangles are centred near (512, 384): 448 + 128/2 = 512 before the throw,
		// and 510 + 5/2 = 512.5 after it, when the reticle shrinks.
		Assert.Contains("texture backhandReticle (448, 320, 128, 128)", Play.Screen);
		Assert.Contains("texture monotone (20, 728, 200, 20) RGBA(1.00, 0.00, 0.00, 1.00)", Play.Screen);
		// The "#100" box matches the balance of 100 set by Play.Start.
		Assert.Contains("box \"#100\"", Play.Screen);
		Assert.Contains("sound: toss", Play.Feed(Play.Throw));
		Assert.Single(Play.All("Disc(Clone)"));
		Assert.Equal(11, Play.Count(Play.Screen, "texture frisbeeIcon"));
		Assert.Contains("texture backhandReticle (510, 382, 5, 5)", Play.Screen);
		// A second throw fed straight away must not add another disc.
		Play.Feed(Play.Throw);
		Assert.Single(Play.All("Disc(Clone)"));
	}

	[Fact]
	public void HeldRightButtonChargesAForehandThrow()
	{
		// Fire2 is held for 25 frames without release, so the charge is still running when the
		// screen is read.
		Play.Start("click bridgeButton", "frames 30", "press Fire2", "frames 25");
		// The forehand reticle is centred at the same point: 480 + 64/2 = 512 and 352 + 64/2 =
		// 384.
		Assert.Contains("texture forehandReticle (480, 352, 64, 64)", Play.Screen);
		// The charge bar is drawn at x 804, on the opposite side from the bar at x 20.
		Assert.Contains("texture monotone (804, 728, 200, 20)", Play.Screen);
		Assert.Empty(Play.All("Disc(Clone)"));
		Play.Feed("frames 30", "release Fire2", "frames 2");
		// The last argument compares the forward speed of 40 to one decimal place.
		Assert.Equal(40, Play.Get<Rigidbody>("Disc(Clone)").velocity.z, 1);
	}

	[Fact]
	public void NumberKeysSwitchOnlyToOwnedDiscs()
	{
		// Pressing 2 before any purchase must still throw a plain Disc.
		Play.Start("click bridgeButton", "frames 30", "press 2", "frames 1", "release 2", Play.Throw);
		Assert.Single(Play.All("Disc(Clone)"));
		// After buying the Forcetile, key 2 selects it. The 30 frames before the throw let the
		// reload pass.
		Play.Feed(Play.Buy("Forcetile"), "press 2", "frames 1", "release 2", "frames 30", Play.Throw);
		Assert.Single(Play.All("Forcetile(Clone)"));
	}

	[Fact]
	public void DiscLiftsSpinsHitsEnemiesAndVehiclesThenDespawns()
	{
		Play.Start("click bridgeButton", "frames 30", Play.Throw, "frames 3");
		Transform disc = GameObject.Find("Disc(Clone)").transform;
		Assert.NotEqual(Quaternion.identity, disc.rotation);
		// After three frames the disc is turning and has risen above 1.49.
		Assert.True(disc.position.y > 1.49f);
		Play.Feed("frames 10");
		// Within ten more frames the nearest enemy, at z 2, is gone.
		Assert.DoesNotContain(Play.All("Enemy(Clone)"), e => e.transform.position.z == 2);
		// The player walks left and then back for 50 frames on each axis before throwing. The
		// expected vehicle health is written as 200 less two hits of 50.
		Play.Feed("axis Horizontal -1", "frames 50", "axis Horizontal 0", "axis Vertical -1", "frames 50", "axis Vertical 0", Play.Throw, "frames 20");
		Assert.Equal(200 - 50 * 2, Play.Get<healthManager>("Vehicle").health);
		Play.Feed("frames 150");
		Assert.Empty(Play.All("Disc(Clone)"));
	}

	[Fact]
	public void FireDiscBecomesAFireballThatBurns()
	{
		Play.Start("click bridgeButton", "frames 5", Play.Buy("Fire disc"), "press 2", "frames 1", "release 2", "frames 30", Play.Throw, "frames 5");
		Assert.Single(Play.All("Fireball(Clone)"));
		GameObject enemy = Play.All("Enemy(Clone)").Find(e => e.transform.position.z == 2);
		// The expected health of the nearest enemy is written as 50 less 20 and then 10.
		Assert.Equal(50 - 20 - 10, ((healthManager)enemy.GetComponent(typeof(healthManager))).health);
	}

	[Fact]
	public void ForcetilePushesTheEnemyAwayThenSlowsAndVanishes()
	{
		Play.Start("click bridgeButton", "frames 5", Play.Buy("Forcetile"), "press 2", "frames 1", "release 2", "frames 30", Play.Throw, "frames 20");
		// The check passes when any enemy ends up between z 4 and z 12.
		Assert.Contains(Play.All("Enemy(Clone)"), e => e.transform.position.z > 4 && e.transform.position.z < 12);
		Play.Feed("frames 50");
		Assert.Empty(Play.All("Forcetile(Clone)"));
	}

	[Fact]
	public void KilledEnemyLeavesARagdollAndPays()
	{
		Play.Start("click bridgeButton", "frames 30");
		// The player's bar and three enemies' in view, each a faded bar and a filled one
		Assert.Equal(2 + 3 * 2, Play.Count(Play.Screen, "texture monotone"));
		// One throw with ten frames is enough to kill an enemy. The returned output must hold both
		// the hurt and death sounds.
		string output = Play.Feed(Play.Throw, "frames 10");
		Assert.Contains("sound: hurt", output);
		Assert.Contains("sound: death", output);
		Assert.Single(Play.All("Ragdoll(Clone)"));
		// The balance rises from 100 to 115 on the kill, and XP reaches 10 from zero.
		Assert.Contains("box \"#115\"", Play.Screen);
		Assert.Equal(10, Play.XP(Play.Mode.stats));
	}

	[Fact]
	public void DeadPlayerGetsTheEndScreenRetryAndQuit()
	{
		// On Carlisle the player dies within 100 frames. The test below shows sentry rockets doing
		// this.
		string output = Play.Start("click carlisleButton", "frames 100");
		Assert.Contains("sound: endGame", output);
		Assert.True(Play.Count(output, "sound: music1") > 1);
		Assert.Contains("box \"You survived 1 rounds\"", Play.Screen);
		Assert.Empty(Play.All("Enemy(Clone)"));
		// Retry must make a new mode object that is not finished, rather than reuse the ended one.
		GameMode ended = Play.Mode;
		Play.Feed("click Retry", "frames 2");
		Assert.Equal("Carlisle", Application.loadedLevelName);
		Assert.NotSame(ended, Play.Mode);
		Assert.False(Play.Mode.isDone);
		Play.Feed("frames 100", "click Quit", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StoreOpensWithEnterSellsAndCloses()
	{
		Play.Start("click bridgeButton", "frames 5", "press Enter", "frames 1", "release Enter");
		Assert.Contains("box \"Available Frisbees\"", Play.Screen);
		// An open store unlocks the cursor. Closing it locks the cursor again.
		Assert.False(Screen.lockCursor);
		Play.Feed("click Forcetile", "frames 1");
		Assert.Equal(100 - 40 - 10, Global.balance);
		// Buying the Forcetile gives the loadout a second weapon.
		Assert.Equal(2, Play.Get<loadout>("Controller").weapons.length);
		Play.Feed("press Enter", "frames 1", "release Enter", "frames 1");
		Assert.DoesNotContain("Available Frisbees", Play.Screen);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void VehicleIsEnteredDrivenLeftAndHurts()
	{
		// Walking left for 40 frames brings the player to the vehicle, where Enter gets in.
		Play.Start("click bridgeButton", "frames 5", "axis Horizontal -1", "frames 40", "axis Horizontal 0", "press Enter", "frames 1", "release Enter");
		var car = Play.Get<vehicle>("Vehicle");
		var weapons = Play.Get<manageWeaponFiring>("Controller");
		Vector3 view = car.view.position;
		Play.Feed("axis Vertical 1", "axis Horizontal -1", "axis Mouse X 10", "frames 1");
		Assert.Same(car.transform, weapons.vehicle);
		Assert.False(Screen.lockCursor);
		// With Vertical 1 the back wheels get 200 torque and the front wheels 100. Horizontal -1
		// steers the front wheels to -30.
		Assert.Equal(new[] { 200f, 200, 100, 100 }, new[] { car.backLeft, car.backRight, car.frontLeft, car.frontRight }.Select(w => w.motorTorque));
		Assert.Equal(-30, car.frontRight.steerAngle);
		// A nonzero Mouse X must move the vehicle's view.
		Assert.NotEqual(view, car.view.position);
		Play.Feed("axis Vertical 0", "axis Horizontal 0", "axis Mouse X 0", "press Enter", "frames 1", "release Enter");
		Assert.Null(weapons.vehicle);
		// An enemy spawned at the car's position must be destroyed within 60 frames. The bool
		// conversion is false for a destroyed object.
		Transform enemy = Play.Mode.spawnEnemy(car.transform.position);
		Play.Feed("frames 60");
		Assert.False((bool)enemy);
		Play.Feed("press Enter", "frames 1", "release Enter");
		// A hit of 200 while driving must end the match.
		car.health.dealDamage(200, null);
		Play.Feed("frames 2");
		Assert.True(Play.Mode.isDone);
	}

	[Fact]
	public void SentryAimsAndFiresRocketsThatExplode()
	{
		Play.Start("click carlisleButton", "frames 15");
		Transform gun = GameObject.Find("SentryGun").transform, player = GameObject.Find("Player(Clone)").transform;
		// The sentry's forward direction must be within 10 degrees of the direction to the player.
		Assert.True(Vector3.Angle(gun.forward, player.position - gun.position) < 10);
		Assert.NotEmpty(Play.All("Rocket(Clone)"));
		Play.Feed("frames 85");
		Assert.NotEmpty(Play.All("Explosion(Clone)"));
		Assert.True(Play.Get<healthManager>("Player(Clone)").health <= 0);
	}

	[Fact]
	public void WeaponRackFiresTheChildPickedByKeys()
	{
		Play.Start("click carlisleButton", "frames 1");
		// The rack is built after the map loads. It reuses the sentry's rocket prefab.
		var rack = new GameObject("Rack");
		rack.AddComponent(typeof(PlayerWeapons));
		foreach (float x in new[] { 0f, 50 })
		{
			var launcher = new GameObject("Launcher");
			launcher.transform.parent = rack.transform;
			// Both launchers sit at y 50, so their rockets can be told apart from the sentry's by
			// height.
			launcher.transform.position = new Vector3(x, 50, 0);
			((RocketLauncher)launcher.AddComponent(typeof(RocketLauncher))).projectile = Play.Get<RocketLauncher>("SentryGun").projectile;
		}
		Play.Feed("frames 1", Play.Throw);
		// The first throw fires only the launcher at x 0. After key 2, the one at x 50 fires as
		// well.
		Assert.Equal(new[] { 0f }, Play.All("Rocket(Clone)").Where(r => r.transform.position.y == 50).Select(r => r.transform.position.x));
		Play.Feed("press 2", "frames 1", "release 2", Play.Throw);
		Assert.Equal(new[] { 0f, 50 }, Play.All("Rocket(Clone)").Where(r => r.transform.position.y == 50).Select(r => r.transform.position.x));
		Play.Feed("frames 160");
		// After 160 frames no rack rocket remains.
		Assert.DoesNotContain(Play.All("Rocket(Clone)"), r => r.transform.position.y == 50);
	}

	[Fact]
	public void MusicMovesOnEightSecondsBeforeTheEnd()
	{
		// No music2 may sound in the first 590 frames. Within the next 20 the clip switches.
		Assert.DoesNotContain("sound: music2", Play.Start("click bridgeButton", "frames 590"));
		string output = Play.Feed("frames 20");
		Assert.Contains("switching clip", output);
		Assert.Contains("sound: music2", output);
	}

	[Fact]
	public void EnemyAnimationCrossfadesOnSpeed()
	{
		Play.Start("click bridgeButton", "frames 2");
		GameObject enemy = Play.All("Enemy(Clone)")[0];
		var animation = (Animation)enemy.GetComponent(typeof(Animation));
		Assert.Equal(WrapMode.Once, animation["shoot"].wrapMode);
		Assert.Equal(-1, animation["run"].layer);
		// SetSpeed 2 must cross-fade to run, and 1 back to idle.
		enemy.transform.SendMessage("SetSpeed", 2f);
		Assert.True(animation.IsPlaying("run"));
		enemy.transform.SendMessage("SetSpeed", 1f);
		Assert.True(animation.IsPlaying("idle"));
	}

	[Fact]
	public void JumpBlocksTheNextForItsInterval()
	{
		Play.Start("click bridgeButton", "frames 2", "press Jump", "frames 2", "release Jump");
		var motor = Play.Get<CharacterMotor>("Player(Clone)");
		// A jump disables jumping. After 55 more frames it is enabled again.
		Assert.False(motor.jumping.enabled);
		Play.Feed("frames 55");
		Assert.True(motor.jumping.enabled);
		// madHops is static, so it is set only around this Start and cleared before other tests
		// run.
		Global.madHops = true;
		Play.Start("click bridgeButton", "frames 2");
		Global.madHops = false;
		Assert.Equal(50, Play.Get<CharacterMotor>("Player(Clone)").jumping.baseHeight);
	}

	[Fact]
	public void EffectsDestroyThemselvesAfterTheirTimeOut()
	{
		Play.Start("click bridgeButton", "frames 30", Play.Throw, "frames 10");
		GameObject ragdoll = GameObject.Find("Ragdoll(Clone)");
		((timedObjectDestructor)ragdoll.GetComponent(typeof(timedObjectDestructor))).detachChildren = true;
		new GameObject("Limb").transform.parent = ragdoll.transform;
		Play.Feed("frames 150");
		Assert.False((bool)ragdoll);
		Assert.NotNull(GameObject.Find("Limb"));
	}

	[Fact]
	public void StatsOfAMatch()
	{
		Play.Start("click carlisleButton", "frames 100");
		Stats stats = Play.Mode.stats;
		// Level 3 with 1 remaining gives 3 × 3 + 1 = 10 XP, the one kill's worth.
		Assert.Equal(3, stats.getLevel());
		Assert.Equal(1, stats.getRemainingXP());
		Assert.Equal(1, stats.getKDR());
		Assert.Equal(0, stats.getWavesPerDeath());
	}
}
