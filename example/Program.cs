using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Quantized.Game.Blueprint;
using Quantized.Game.Camera;
using Quantized.Game.SaveDatas.Furnshing.Xml;
using Quantized.Game.SaveDatas.Map;
using Quantized.Game.SaveDatas.SavePoint;
using Quantized.Game.SaveDatas.Shema.Xml;
using Quantized.Game.SaveDatas.Shop;
using Quantized.Game.Units.Player;
using Quantized.Game.Units.Player.Guns;
using BlueprintType = Quantized.Game.SaveDatas.Map.Xml.Blueprint.Type;

namespace Quantized.Game.Example
{
	/// <summary>
	/// Plays the engine's part: loads levels, makes the objects and sends them the messages, in the
	/// current folder, which holds the Data/ files.
	/// </summary>
	static class Program
	{
		static void Main(){
			Console.WriteLine("1. Level 'level1' loaded; the shop starts");
			Application.LoadLevel("level1");
			ShopManager shop = new GameObject("Shop").AddComponent<ShopManager>();
			shop.viewLogInStart = true;
			shop.Start();
			// With no readable shop.xml the tests expect 888888888 coins and the guns heavy and
			// uzi, with the file written at once.
			ShowShop(shop);

			Console.WriteLine("2. Coins, guns, a furnishing and two schematics bought; shop saved");
			shop.OnAddedCoins(150);
			shop.OnAddGun(GunsList.uzi);
			// SaveCollectedsGuns adds a name only when it is not held yet, while OnAddGun above
			// appends a duplicate. On a first run the list becomes heavy, uzi, uzi, rifle.
			shop.SaveCollectedsGuns("rifle");
			shop.OnAddedFurnshingUnit(new FurnUnit { name = "sofa" });
			ShemaUnit gunShema = new ShemaUnit { levelName = "level1", type = BlueprintType.partA, finalUnit = ShemaUnit.FinalType.gun };
			// A gun schematic adds its gun and ignores the furnishing argument, as ShopTests
			// expects, so heavy is appended. The furnishing schematic on the next line adds lamp
			// and no gun.
			shop.OnAddedShema(gunShema, GunsList.heavy, null);
			shop.OnAddedShema(new ShemaUnit { levelName = "level1", type = BlueprintType.partB, finalUnit = ShemaUnit.FinalType.furnshing }, GunsList.heavy, new FurnUnit { name = "lamp" });
			// An owned furnishing gives a copy named [Sofa], and an unowned one such as bed gives
			// null. The GameObject passed in stays in the scene either way.
			GameObject sofa = shop.FindFurnishingUnit("sofa", new GameObject("Sofa"));
			Console.WriteLine("   IsGunAdded(uzi) {0}, IsFurnishingAdded(lamp) {1}, IsShemaAdded(level1 partA) {2}, FindFurnishingUnit(sofa) {3}, FindFurnishingUnit(bed) {4}",
				shop.IsGunAdded(GunsList.uzi), shop.IsFurnishingAdded("lamp"), shop.IsShemaAdded(gunShema),
				sofa ? sofa.name : "null", shop.FindFurnishingUnit("bed", new GameObject("Bed")) ? "found" : "null");
			// The next Start reads only saved state. On a first run the coins are 888888888 + 150
			// = 888889038.
			shop.Save();
			ShowShop(shop);

			Console.WriteLine("3. Thrown uzi inside the remove area, thrown heavy outside; then ShopRemoveGun(heavy) enabled");
			ShopRemoveGunDetected area = new GameObject("RemoveArea").AddComponent<ShopRemoveGunDetected>();
			// The area sits at the origin, so a 4 by 4 area takes in (1, 1) but not (10, 10).
			area.sizeArea = new Vector2(4, 4);
			GameObject inside = Thrown(GunsList.uzi, new Vector3(1, 1, 0));
			GameObject outside = Thrown(GunsList.heavy, new Vector3(10, 10, 0));
			// Removes the first matching gun from the shop for each thrown gun in the area,
			// destroys its object, and saves. This leaves heavy, uzi, rifle, heavy on a first run.
			area.Update();
			Console.WriteLine("   inside {0}, outside {1}", inside ? "still there" : "destroyed", outside ? "still there" : "destroyed");
			ShopRemoveGun remove = new GameObject("RemoveHeavy").AddComponent<ShopRemoveGun>();
			remove.gun = GunsList.heavy;
			// Removes the first heavy and saves only when one went, leaving uzi, rifle, heavy.
			remove.OnEnable();
			ShowShop(shop);

			Console.WriteLine("4. The player plays level1 and reaches a checkpoint (saved to file after a second)");
			BgMove[] bgs = MakeLevel();
			// FindWithTag returns the first live object with the tag, in creation order, which
			// here is the player MakeLevel just built.
			Guy guy = GameObject.FindWithTag("Player").GetComponent<Guy>();
			guy.gunA = "uzi"; guy.isHelmet = true; guy.jetCount = 3;
			MapManager.instance.currentCollectedCoins = 7;
			MapManager.instance.currentCollectedWeapons.Add("uzi");
			BlueprintCollect blue = new GameObject("Blueprint").AddComponent<BlueprintCollect>();
			blue.nameId = "bp1";
			blue.type = BlueprintType.partA;
			MapManager.instance.currentCollectedBlueprints.Add(blue);
			bgs[0].transform.position = new Vector3(2, 0, 5);
			bgs[1].transform.position = new Vector3(4, 1, 2);
			// The arguments are the player's target (12, 3), the camera's target (12, 5), the
			// teleport name, the limit zone, the layers, a grenade count of 2, and true to write
			// the file.
			SavePointData.MakeCheckpoint(new Vector2(12, 3), new Vector2(12, 5), "teleport1", "zone2", bgs, 2, true);
			ShowLevel();
			// The stub's StartCoroutine sleeps out any wait before it returns, so the file can be
			// checked right after MakeCheckpoint.
			Console.WriteLine("   Data/spd.xml written: {0}", File.Exists("Data/spd.xml"));

			Console.WriteLine("5. Restart: level1 loaded again, the checkpoint read from file");
			// Destroys the player, camera, map and layers. MakeLevel then rebuilds them at their
			// start positions, so ShowLevel prints the player at (0, 0, 0), the camera at (0, 0,
			// -10) and an empty map.
			Application.LoadLevel("level1");
			MakeLevel();
			ShowLevel();
			// Load reads the record back, and MakeCheckpoint replaces the checkpoint instance with
			// one built from it. In its own level OnLevelWasLoaded then moves Player1 with id 1 to
			// (12, 3, 0) and the camera to (12, 5, -10) in zone2, puts each layer back by name,
			// and refills the map.
			SavePointData.MakeCheckpoint(Quantized.Game.SaveDatas.SavePoint.Xml.SavePoint.Load()).OnLevelWasLoaded(1);
			Console.WriteLine("   after OnLevelWasLoaded:");
			ShowLevel();

			Console.WriteLine("6. Level 'level2' loaded");
			Application.LoadLevel("level2");
			// level2 is not the checkpoint's level1, so the checkpoint drops itself, as
			// CheckpointTests expects, and this prints dropped.
			SavePointData.instance.OnLevelWasLoaded(2);
			Console.WriteLine("   checkpoint: {0}", SavePointData.instance ? "kept" : "dropped");
		}

		/// <summary>
		/// The Collider2D lets Physics2D.OverlapAreaAll find the object, and ThrowedGun tells which
		/// gun it is.
		/// </summary>
		static GameObject Thrown(GunsList gun, Vector3 position){
			GameObject go = new GameObject("Thrown " + gun);
			go.transform.position = position;
			go.AddComponent<Collider2D>();
			go.AddComponent<ThrowedGun>().throwedGun = gun;
			return go;
		}

		/// <summary>
		/// The level's objects at their start positions, as the engine builds them.
		/// </summary>
		static BgMove[] MakeLevel(){
			GameObject player = new GameObject("Player1");
			player.tag = "Player";
			// The name Player1 and id 1 matter: a restore matches players by both.
			player.AddComponent<Guy>().id = 1;
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			// OnTeleportPosition keeps this z of -10 when it moves the camera.
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<CameraLookPlayer>();
			// AddComponent sends Awake, which points MapManager.instance at this map.
			new GameObject("MapManager").AddComponent<MapManager>();
			// A checkpoint restores layers by these names.
			return new BgMove[] { new GameObject("BgFar").AddComponent<BgMove>(), new GameObject("BgNear").AddComponent<BgMove>() };
		}

		static void ShowShop(ShopManager shop){
			Console.WriteLine("   coins {0}, guns [{1}], Data/shop.xml written: {2}",
				shop.allCollectedCoints, string.Join(", ", shop.allCollectedGuns), File.Exists("Data/shop.xml"));
		}

		static void ShowLevel(){
			Guy guy = GameObject.FindWithTag("Player").GetComponent<Guy>();
			CameraLookPlayer camera = GameObject.FindWithTag("MainCamera").GetComponent<CameraLookPlayer>();
			MapManager map = MapManager.instance;
			Console.WriteLine("   player at {0}, gunA {1}, helmet {2}, jets {3}, grenades {4}", guy.transform.position, guy.gunA, guy.isHelmet, guy.jetCount, guy.grenadeCurrentThrow);
			Console.WriteLine("   map coins {0}, weapons [{1}], blueprints [{2}]", map.currentCollectedCoins,
				string.Join(", ", map.currentCollectedWeapons), string.Join(", ", map.currentCollectedBlueprints.Select(b => b.nameId + " " + b.type)));
			Console.WriteLine("   camera at {0}, zone {1}; layers {2}", camera.transform.position, camera.moveLimitZone,
				string.Join(", ", UnityEngine.Object.FindObjectsOfType<BgMove>().Select(bg => bg.name + " " + bg.transform.position)));
		}
	}
}
