// Host example: builds in code each scene the game asks for by name (no scene files are written),
// with the objects and prefabs the game's scripts look up, and blank placeholder art and sounds.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Build(string level)
	{
		// Only "MainMenu" builds the menu. Every other name builds the shared map, and only "Dam"
		// and "Carlisle" add the sentry gun, so "Bridge" or an unknown name gives the map without
		// it.
		if (level == "MainMenu")
			Menu();
		else
			Map(level == "Dam" || level == "Carlisle");
	}

	static void Menu()
	{
		var menu = Add<mainMenu>(Thing("Menu", 0, 0, 0));
		menu.colors = new[] { new Color(0.2f, 0.6f, 1), Color.red, new Color(0.5f, 0.5f, 0.5f, 0.5f), new Color(0.2f, 0.2f, 0.2f, 0.7f), Color.white };
		menu.images = new Texture[6];
		string[] names = { "menu", "monotone", "background", "backhandReticle", "forehandReticle", "frisbeeIcon" };
		for (int i = 0; i < names.Length; i++)
			menu.images[i] = new Texture(names[i], 200, 20);
		menu.skin = new GUISkin { name = "skin" };
	}

	// Dam, Bridge and Carlisle share this layout; the player faces +z with the enemy spawn points in
	// its line of throw.
	static void Map(bool sentry)
	{
		// Each Disc call builds its object and takes it out of the scene as a prefab. Only damage,
		// starting ammo and price differ between the three: 50, 12 and 20 here, 0, 5 and 40 for
		// the forcetile, and 20, 3 and 60 for the fire disc.
		Transform disc = Disc("Disc", typeof(frisbeeMotion), 50, 12, 20).transform;
		// Disc added a forcetileMotion component and cast it to frisbeeMotion, so forcetileMotion
		// must derive from frisbeeMotion or that cast throws; casting it back here is what reaches
		// force and decelerationCoefficient.
		var forcetile = (forcetileMotion)Disc("Forcetile", typeof(forcetileMotion), 0, 5, 40);
		forcetile.force = 500;
		forcetile.decelerationCoefficient = 0.9f;
		frisbeeMotion fire = Disc("Fire disc", typeof(frisbeeMotion), 20, 3, 60);
		// Engine.Prefab recurses into children, so the Flame trigger below leaves the scene
		// together with the fireball when combustTo takes it.
		GameObject fireball = Thing("Fireball", 0, 0, 0);
		Add<Rigidbody>(fireball).useGravity = false;
		Add<RigidbodyExplosion>(fireball);
		GameObject flame = Thing("Flame", 0, 0, 0, fireball.transform);
		Box(flame, 2, 2, 2).isTrigger = true;
		Add<fireDamageDealer>(flame).damage = 10;
		fire.combustTo = Prefab(fireball);

		GameObject ragdoll = Thing("Ragdoll", 0, 0, 0);
		Add<timedObjectDestructor>(ragdoll).timeOut = 3;
		GameObject enemy = Thing("Enemy", 0, 0, 0);
		// The enemy carries the Player tag too, so fireDamageDealer, which hurts only
		// Player-tagged colliders, burns enemies as well as the player.
		enemy.tag = "Player";
		Box<CharacterController>(enemy, 0.8f, 2, 0.8f);
		Hurtable(enemy, 50);
		var ai = Add<healthAI>(enemy);
		ai.ragdoll = Prefab(ragdoll);
		ai.minViewDistance = 40;
		Add<AI>(enemy);
		var animation = Add<Animation>(enemy);
		foreach (string clip in new[] { "idle", "walk", "run", "shoot" })
			animation.AddClip(clip);
		Add<AIAnimation>(enemy);
		Add<Renderer>(Thing("roothandle", 0, 0, 0, enemy.transform));

		GameObject player = Thing("Player", 0, 0, 0);
		player.tag = "Player";
		Box<CharacterController>(player, 0.8f, 2, 0.8f);
		Hurtable(player, 100);
		Add<CharacterMotor>(player);
		Add<noDoubleJump>(player).jumpInterval = 1;
		// Camera.main searches only scene objects, and the player is made a prefab below, so this
		// camera counts only in a copy placed in the scene.
		GameObject eye = Thing("Camera", 0, 0.5f, 0, player.transform);
		eye.tag = "MainCamera";
		Add<Camera>(eye);
		GameObject controller = Thing("Controller", 0, 0.5f, 0, player.transform);
		// The player starts with the plain disc only; the store below offers all three.
		Add<loadout>(controller).frisbees = new[] { disc };
		Add<manageWeaponFiring>(controller);

		var game = Add<gameHandler>(Thing("Map", 0, 0, 0));
		game.player = Prefab(player);
		game.enemy = Prefab(enemy);
		Box(Thing("Ground", 0, -0.5f, 0), 200, 1, 200);
		// The Respawn tag is set after the component is added, yet autoSpawnPoint.Awake reads it.
		// This works because Engine.Load wakes components added during Build only after Build
		// returns, and only those still in the scene, so no prefab built here is woken.
		Add<autoSpawnPoint>(Thing("PlayerSpawn", 0, 1, 0)).gameObject.tag = "Respawn";
		// Four enemy points lie in a line ahead of the player spawn. getBestConfiguration sorts
		// them farthest first from a player at the spawn, so for 6 enemies the first batch is
		// indexes 3, 2, 1, 0 (z 22, 18, 14, 2) and rounds = (6 - 4 + 4 - 1) / 4 = 1.
		foreach (float z in new[] { 2f, 14, 18, 22 })
			Add<autoSpawnPoint>(Thing("EnemySpawn", 0, 1, z));
		GameObject dj = Thing("DJOfAudio", 0, 0, 0);
		Add<AudioSource>(dj);
		Add<DJOfAudio>(dj).backgroundMusic = new[] { new AudioClip("music1", 20), new AudioClip("music2", 30), new AudioClip("music3", 40) };

		GameObject shop = Thing("Store", 3, 1, -1.5f);
		Box(shop, 1, 2, 1);
		Hurtable(shop, 1000);
		var store = Add<Store>(shop);
		store.frisbees = new[] { disc, forcetile.transform, fire.transform };
		Inside(store, 4);

		GameObject car = Thing("Vehicle", -6, 1, 0);
		Box(car, 2, 2, 4);
		Add<Rigidbody>(car).mass = 1000;
		Hurtable(car, 200);
		var drive = Add<vehicle>(car);
		drive.engineFront = 100;
		drive.engineBack = 200;
		drive.steerAngle = 30;
		drive.backLeft = Add<WheelCollider>(Thing("BackLeft", -1, -1, -1.5f, car.transform));
		drive.backRight = Add<WheelCollider>(Thing("BackRight", 1, -1, -1.5f, car.transform));
		drive.frontLeft = Add<WheelCollider>(Thing("FrontLeft", -1, -1, 1.5f, car.transform));
		drive.frontRight = Add<WheelCollider>(Thing("FrontRight", 1, -1, 1.5f, car.transform));
		// The Vehicle tag sits on Hull, two levels below the car, not on the car itself.
		GameObject hull = Thing("Hull", 0, 0, 0, Thing("Body", 0, 0, 0, car.transform).transform);
		hull.tag = "Vehicle";
		Box(hull, 2, 2, 4);
		Inside(drive, 3);

		if (!sentry)
			return;
		GameObject explosion = Thing("Explosion", 0, 0, 0);
		Add<TimedExplosion>(explosion).explosionDamage = 200;
		GameObject rocket = Thing("Rocket", 0, 0, 0);
		Box(rocket, 0.2f, 0.2f, 0.2f);
		Add<Rigidbody>(rocket).useGravity = false;
		Add<Rocket>(rocket).explosion = Prefab(explosion).gameObject;
		GameObject smoke = Thing("Smoke", 0, 0, 0, rocket.transform);
		Add<ParticleEmitter>(smoke);
		Add<timedObjectDestructor>(smoke).timeOut = 4;
		GameObject gun = Thing("SentryGun", 8, 1, 2);
		// LookRotation of (-1, 0, 0) gives a yaw of Atan2(-1, 0) = -90 degrees, so the gun at x 8
		// faces -x, toward the line x = 0 that holds the spawn points.
		gun.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0), Vector3.up);
		Box(gun, 1, 2, 1);
		Add<SentryGun>(gun);
		// The launcher's projectile is the Rigidbody added to the rocket prefab above.
		Add<RocketLauncher>(gun).projectile = Prefab(rocket).rigidbody;
	}

	static frisbeeMotion Disc(string name, Type motion, float damage, float ammo, int price)
	{
		GameObject o = Thing(name, 0, 0, 0);
		Box(o, 0.2f, 0.1f, 0.2f);
		Add<Rigidbody>(o);
		// AddComponent takes the type at run time, so one method builds both disc kinds; the
		// component it makes must be a frisbeeMotion.
		var f = (frisbeeMotion)o.AddComponent(motion);
		f.lift = 9;
		f.initialForce = 1000;
		f.damage = damage;
		f.reloadTime = 0.5f;
		f.timeBeforeDespawn = 2;
		f.forehandSpeedCoefficient = 1;
		f.frisbeePowerupTime = 1;
		f.startingAmmo = ammo;
		f.vehicleMultiplier = 2;
		f.price = price;
		Prefab(o);
		return f;
	}

	// A store or vehicle: its view camera, off until entered, and what must be on screen for its health bar.
	static void Inside(playerInteractor thing, float enterDistance)
	{
		thing.enterDistance = enterDistance;
		thing.healthBarTranslation = 1.5f;
		// The view sits 2 up and 4 back along the thing's local -z. Its camera stays off until
		// playerInteractor's toggle enables it.
		GameObject view = Thing("View", 0, 2, -4, thing.transform);
		Add<Camera>(view).enabled = false;
		thing.view = view.transform;
		// The Sign is 1 above the thing. Renderer.isVisible is true when that point lands on the
		// main camera's screen.
		thing.visibilityTest = Add<Renderer>(Thing("Sign", 0, 1, 0, thing.transform)).transform;
	}

	static void Hurtable(GameObject o, int health)
	{
		// damageListener finds the healthManager through GetComponent on the same object, so the
		// two must be added together. Explosions' ApplyDamage also ends there, with a null source.
		Add<healthManager>(o).maxHealth = health;
		Add<damageListener>(o);
		Add<AudioSource>(o);
		var sounds = Add<AudioHandler>(o);
		sounds.hurtNoise = new AudioClip("hurt", 1);
		sounds.deathNoise = new AudioClip("death", 1);
		sounds.frisbeeToss = new AudioClip("toss", 1);
		sounds.endGame = new AudioClip("endGame", 3);
	}

	static GameObject Thing(string name, float x, float y, float z, Transform parent = null)
	{
		var o = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to the parent; with
		// no parent they are world coordinates.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static Collider Box(GameObject o, float width, float height, float depth)
	{
		return Box<Collider>(o, width, height, depth);
	}

	static T Box<T>(GameObject o, float width, float height, float depth) where T : Collider
	{
		// Box sizes through the object's own localScale rather than through a collider size.
		o.transform.localScale = new Vector3(width, height, depth);
		return Add<T>(o);
	}

	static T Add<T>(GameObject o) where T : Component
	{
		return (T)o.AddComponent(typeof(T));
	}

	static Transform Prefab(GameObject o)
	{
		// Engine.Prefab also takes every child out of the scene. The transform is returned because
		// the fields set here hold prefabs as Transforms.
		Engine.Prefab(o);
		return o.transform;
	}
}
