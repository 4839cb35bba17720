/*
 * Tests the game's rules by calling store, spawn, ammo, timer, stats and health code directly and
 * asserting on the results. Several tests change static Global fields, so each test resets its
 * flags before it asserts. A failing assert then cannot leave a flag on for later tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void StoreNeedsFiftyRefillsOwnedDiscsAndChargesTenMoreForNewOnes()
	{
		Play.Start("click bridgeButton", "frames 2");
		var store = Play.Get<Store>("Store");
		UnityScript.Lang.Array owned = Play.Get<loadout>("Controller").weapons;
		// Each of these balances is too low for its purchase, so the balance stays unchanged.
		Global.balance = 45;
		store.addItemToPlayer(0);
		Assert.Equal(45, Global.balance);
		Global.balance = 55;
		store.addItemToPlayer(2);
		Assert.Equal(55, Global.balance);
		Global.balance = 65;
		store.addItemToPlayer(2);
		Assert.Equal(65, Global.balance);
		Global.balance = 100;
		((InventoryWeapon)owned[0]).ammoCounter.takeShot();
		store.addItemToPlayer(0);
		Assert.Equal(100 - 20, Global.balance);
		Assert.Equal(12, ((InventoryWeapon)owned[0]).ammoCounter.ammo);
		// Buying item 1 takes 40 plus 10 from 80, leaving 30, and adds a second weapon.
		store.addItemToPlayer(1);
		Assert.Equal(80 - 40 - 10, Global.balance);
		Assert.Equal(2, owned.length);
	}

	[Fact]
	public void BestConfigurationTakesTheFarthestFirstAndRoundsUpTheRest()
	{
		autoSpawnPoint.clearExisting();
		Transform player = new GameObject("Player").transform;
		// With no spawn points, the result is 0 followed by an empty index array.
		UnityScript.Lang.Array none = autoSpawnPoint.getBestConfiguration(player, 5);
		Assert.Equal(0, none[0]);
		Assert.Equal(0, ((UnityScript.Lang.Array)none[1]).length);
		foreach (float z in new[] { 5f, 20, 10 })
			autoSpawnPoint.spawnPoints.Add(new Vector3(0, 0, z));
		// With points at z 20, 10 and 5, two points give indices 1 and 2, farthest first.
		UnityScript.Lang.Array few = autoSpawnPoint.getBestConfiguration(player, 2);
		Assert.Equal(0, few[0]);
		Assert.Equal(new object[] { 1, 2 }, ((UnityScript.Lang.Array)few[1]).Cast<object>());
		UnityScript.Lang.Array many = autoSpawnPoint.getBestConfiguration(player, 8);
		Assert.Equal(2, many[0]);
		Assert.Equal(new object[] { 1, 2, 0 }, ((UnityScript.Lang.Array)many[1]).Cast<object>());
	}

	[Fact]
	public void AmmoIsUnlimitedFromZeroOrTheGlobalFlag()
	{
		var zero = new AmmoCounter(0);
		zero.takeShot();
		Assert.True(zero.hasEnoughAmmo());
		// The flag is read when the counter is built, so clearing it before the shot still leaves
		// ammo at 1.
		Global.infiniteAmmo = true;
		var flagged = new AmmoCounter(1);
		Global.infiniteAmmo = false;
		flagged.takeShot();
		Assert.Equal(1, flagged.ammo);
		var one = new AmmoCounter(1);
		one.takeShot();
		Assert.False(one.hasEnoughAmmo());
		one.getMoreAmmo();
		Assert.True(one.hasEnoughAmmo());
	}

	[Fact]
	public void TimersClampTheirValueAndReload()
	{
		var reload = new ReloadTimer(0.1f);
		Assert.False(reload.canShoot());
		// Ten updates of 0.1 reach the value 1.
		for (int i = 0; i < 10; i++)
			reload.update();
		Assert.True(reload.canShoot());
		Assert.Equal(1, reload.getValue());
		reload.takeShot();
		Assert.False(reload.canShoot());
		// The timer does not advance while it is off.
		var charge = new PowerupTimer(0.01f);
		charge.update();
		Assert.Equal(0, charge.getValue());
		charge.setOn(true);
		charge.update();
		Assert.Equal(1, charge.getValue());
		var respawn = new RespawnTimer(8);
		// After 300 updates the value is 0.5, checked to two decimal places.
		for (int i = 0; i < 300; i++)
			respawn.update();
		Assert.Equal(0.5f, respawn.getValue(), 2);
	}

	[Fact]
	public void StatsLevelAndRatiosWithNoDeaths()
	{
		var stats = new Stats();
		for (int i = 0; i < 7; i++)
			stats.kill();
		// Seven kills plus 80 XP give level 12 with 6 XP left. With no deaths, the ratios equal
		// the raw counts.
		stats.awardXP(80);
		Assert.Equal(12, stats.getLevel());
		Assert.Equal(6, stats.getRemainingXP());
		Assert.Equal(7, stats.getKDR());
		stats.clearWave(1);
		stats.clearWave(2);
		Assert.Equal(2, stats.getWavesPerDeath());
	}

	[Fact]
	public void HealIsCappedAtOneHundredAndGodModeKeepsOnlyThePlayerAlive()
	{
		var player = (healthManager)new GameObject("Player(Clone)").AddComponent(typeof(healthManager));
		var enemy = (healthManager)new GameObject("Enemy(Clone)").AddComponent(typeof(healthManager));
		var car = (healthManager)new GameObject("Car").AddComponent(typeof(healthManager));
		player.maxHealth = 150;
		player.health = 90;
		// Healing stops at 100 even though maxHealth is 150.
		player.heal(30);
		Assert.Equal(100, player.health);
		player.health = 0;
		Assert.False(player.isAlive());
		Global.godMode = true;
		// The results are captured before godMode is cleared, so the asserts run with the flag
		// already off.
		bool playerAlive = player.isAlive(), enemyAlive = enemy.isAlive(), carAlive = car.isAlive();
		Global.godMode = false;
		Assert.True(playerAlive);
		Assert.False(enemyAlive);
		Assert.False(carAlive);
	}
}
