/*
 * Tests SavePointData checkpoints: making one from a played level, writing and reading the record
 * file, restoring a reloaded level, dropping it in another level, and moving the camera and
 * layers. Each test starts in GameTest's fresh folder in level1 with no checkpoint, and builds its
 * objects with MakeLevel so the player and camera are found by tag. PlayToCheckpoint sets known
 * values (uzi, 3 jets, 7 coins, blueprint bp1, BgFar at (2, 0, 5), 2 grenades) that later asserts
 * compare against.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Quantized.Game.Blueprint;
using Quantized.Game.Camera;
using Quantized.Game.SaveDatas.Map;
using Quantized.Game.SaveDatas.SavePoint;
using Quantized.Game.SaveDatas.SavePoint.Xml;
using Quantized.Game.Units.Player;
using BlueprintType = Quantized.Game.SaveDatas.Map.Xml.Blueprint.Type;
using SavePointRecord = Quantized.Game.SaveDatas.SavePoint.Xml.SavePoint;

namespace Quantized.Game.Tests
{
	public class CheckpointTests : GameTest
	{
		/// <summary>
		/// The level's objects at their start positions: a player, the camera, the map and two layers.
		/// </summary>
		static BgMove[] MakeLevel(){
			MakePlayer("Player1", 1);
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<CameraLookPlayer>();
			// AddComponent sends Awake, which points MapManager.instance at this map.
			new GameObject("Map").AddComponent<MapManager>();
			// The layers' names BgFar and BgNear are what checkpoints match layers by.
			return new[] { new GameObject("BgFar").AddComponent<BgMove>(), new GameObject("BgNear").AddComponent<BgMove>() };
		}

		static Guy MakePlayer(string name, int id){
			GameObject player = new GameObject(name);
			player.tag = "Player";
			// Start at (9, 9, 0), so a player the restore skips can be told apart from one moved
			// to (12, 3).
			player.transform.position = new Vector3(9, 9, 0);
			Guy guy = player.AddComponent<Guy>();
			guy.id = id;
			return guy;
		}

		/// <summary>
		/// Plays level1 up to a checkpoint: the player's gear, the map's finds, a moved layer.
		/// </summary>
		static SavePointData PlayToCheckpoint(bool saveToFile){
			BgMove[] bgs = MakeLevel();
			Guy guy = GameObject.FindWithTag("Player").GetComponent<Guy>();
			guy.gunA = "uzi";
			guy.jetCount = 3;
			MapManager.instance.currentCollectedCoins = 7;
			MapManager.instance.currentCollectedWeapons.Add("uzi");
			BlueprintCollect blue = new GameObject("Blueprint").AddComponent<BlueprintCollect>();
			blue.nameId = "bp1";
			blue.type = BlueprintType.partB;
			MapManager.instance.currentCollectedBlueprints.Add(blue);
			bgs[0].transform.position = new Vector3(2, 0, 5);
			// The player's target is (12, 3), the camera's is (12, 5), and the grenade count is 2.
			return SavePointData.MakeCheckpoint(new Vector2(12, 3), new Vector2(12, 5), "teleport1", "zone2", bgs, 2, saveToFile);
		}

		[Fact]
		public void MakeCheckpoint_TakesTheLevelsStateAndWritesTheFile(){
			// saveToFile is true, so the record can be read back below.
			SavePointData first = PlayToCheckpoint(true);
			// The level name comes from the loaded level, which GameTest set to level1.
			Assert.Equal("level1", first.levelName);
			Assert.Equal(7, first.currentCoinsCollected);
			DataGuyProperty guy = Assert.Single(first.guyData);
			Assert.Equal(("Player1", 1, "uzi", 3), (guy.guyName, guy.guyId, guy.gunA, guy.jetCount));
			// The layers are kept in the order they were passed.
			Assert.Equal(new[] { "BgFar", "BgNear" }, first.allBgMove.Select(bg => bg.name));

			SavePointRecord saved = SavePointRecord.Load();
			Assert.Equal(("level1", 7, 2, "teleport1", "zone2"), (saved.levelName, saved.coinsCollected, saved.grenadeCurrentThrow, saved.teleportName, saved.moveLimitZone));
			Assert.Equal(new Vector2(12, 3), saved.toPosition);
			Assert.Equal(new Vector2(12, 5), saved.cameraToPosition);
			Assert.Equal(new[] { "uzi" }, saved.currentWeaponsCollected);
			Assert.Equal(("bp1", BlueprintType.partB), (saved.currentBlueprintCollected[0].nameId, saved.currentBlueprintCollected[0].type));
			Assert.Equal(("Player1", "uzi"), (saved.guyData[0].guyName, saved.guyData[0].gunA));
			Assert.Equal(new Vector3(2, 0, 5), saved.allBgMove[0].position);

			// A new checkpoint replaces the old one; without saveToFile it leaves the file alone.
			SavePointData second = SavePointData.MakeCheckpoint(new Vector2(1, 1), new Vector2(1, 1), "teleport2", "zone1", new BgMove[0], 0);
			// The replaced checkpoint's object is destroyed, so it converts to false.
			Assert.False(first);
			Assert.Same(second, SavePointData.instance);
			// This is still teleport1, because the second checkpoint used the default of not
			// saving.
			Assert.Equal("teleport1", SavePointRecord.Load().teleportName);
		}

		[Fact]
		public void CheckpointFile_RecordsAreRebuiltAndMarkersGiveNone(){
			// A fresh folder holds no record file, so Load gives null.
			Assert.Null(SavePointRecord.Load());
			SavePointRecord record = new SavePointRecord { levelName = "level1", coinsCollected = 4, isDefault = true,
				currentBlueprintCollected = new List<BlueCollections> { new BlueCollections { nameId = "bp2", type = BlueprintType.partC } } };
			record.SaveToXml();
			SavePointRecord loaded = SavePointRecord.Load();
			// isDefault was set to true before saving but does not come back from the file.
			Assert.False(loaded.isDefault);
			SavePointData data = SavePointData.MakeCheckpoint(loaded);
			Assert.Same(data, SavePointData.instance);
			Assert.Equal(("level1", 4), (data.levelName, data.currentCoinsCollected));
			// Saved blueprints come back as BlueprintCollect components.
			BlueprintCollect blue = Assert.Single(data.currentBlueprintCollected);
			Assert.Equal(("bp2", BlueprintType.partC), (blue.nameId, blue.type));

			Assert.True(SavePointRecord.SavePointOnlyLevel("level2"));
			SavePointRecord onlyLevel = SavePointRecord.Load();
			Assert.Equal((true, "level2"), (onlyLevel.isOnlyLoadLevel, onlyLevel.levelName));
			// A record from SavePointOnlyLevel holds only a level name and gives no checkpoint.
			// The same holds for SavePointDefault, and the earlier instance stays.
			Assert.Null(SavePointData.MakeCheckpoint(onlyLevel));
			Assert.True(SavePointRecord.SavePointDefault());
			Assert.Null(SavePointData.MakeCheckpoint(SavePointRecord.Load()));
			Assert.Same(data, SavePointData.instance);
		}

		[Fact]
		public void OnLevelWasLoaded_InTheCheckpointsLevel_RestoresItsPlayersMapCameraAndLayers(){
			// saveToFile is false: the checkpoint lives only in memory.
			PlayToCheckpoint(false);
			// The level's objects go, but the checkpoint survives, since it is used below.
			Application.LoadLevel("level1");
			BgMove[] bgs = MakeLevel();
			Guy otherId = MakePlayer("Player1", 2);
			// One player has the right name but another id, and one has the right id but another
			// name. Neither is restored, so matching needs both.
			Guy otherName = MakePlayer("Player2", 1);
			SavePointData.instance.OnLevelWasLoaded(1);

			Guy guy = GameObject.FindWithTag("Player").GetComponent<Guy>();
			// The target (12, 3) becomes a position with z 0.
			Assert.Equal(new Vector3(12, 3, 0), guy.transform.position);
			// The grenade count 2 comes from MakeCheckpoint's argument, not from the guy.
			Assert.Equal(("uzi", 3, 2), (guy.gunA, guy.jetCount, guy.grenadeCurrentThrow));
			Assert.Equal(new Vector3(9, 9, 0), otherId.transform.position);
			Assert.Null(otherName.gunA);
			Assert.Equal(7, MapManager.instance.currentCollectedCoins);
			Assert.Equal(new[] { "uzi" }, MapManager.instance.currentCollectedWeapons);
			Assert.Equal("bp1", Assert.Single(MapManager.instance.currentCollectedBlueprints).nameId);
			CameraLookPlayer camera = GameObject.FindWithTag("MainCamera").GetComponent<CameraLookPlayer>();
			// The camera takes (12, 5) and keeps its own z of -10.
			Assert.Equal((new Vector3(12, 5, -10), "zone2"), (camera.transform.position, camera.moveLimitZone));
			Assert.Equal(new Vector3(2, 0, 5), bgs[0].transform.position);
		}

		[Fact]
		public void OnLevelWasLoaded_InAnotherLevel_DropsTheCheckpoint(){
			SavePointData data = SavePointData.MakeCheckpoint(new SavePointRecord { levelName = "level1" });
			Application.LoadLevel("level2");
			// In level2 the checkpoint of level1 clears the instance and destroys itself.
			data.OnLevelWasLoaded(2);
			Assert.Null(SavePointData.instance);
			Assert.False(data);
		}

		[Fact]
		public void TeleportCamera_MovesTheCameraAndTheLayersNamedInTheCheckpoint(){
			BgMove[] bgs = MakeLevel();
			SavePointData data = SavePointData.MakeCheckpoint(new SavePointRecord { levelName = "level1", cameraToPosition = new Vector2(3, 4), moveLimitZone = "zone3",
				allBgMove = new List<BgMove.Datas> { new BgMove.Datas { name = "BgNear", position = new Vector3(1, 2, 3) }, new BgMove.Datas { name = "BgGone" } } });
			data.TeleportCamera();
			CameraLookPlayer camera = GameObject.FindWithTag("MainCamera").GetComponent<CameraLookPlayer>();
			Assert.Equal((new Vector3(3, 4, -10), "zone3"), (camera.transform.position, camera.moveLimitZone));
			Assert.Equal(new Vector3(1, 2, 3), bgs[1].transform.position);
			// A moved layer also gets the camera's target position.
			Assert.Equal(new Vector2(3, 4), bgs[1].TargetCameraPosition);
			// BgFar is not named in the record, so it stays at the origin.
			Assert.Equal(new Vector3(0, 0, 0), bgs[0].transform.position);

			// True only for a layer the record names while its level is loaded. It becomes false
			// after level2 loads.
			Assert.True(data.IsLockGgForWrite(bgs[1]));
			Assert.False(data.IsLockGgForWrite(bgs[0]));
			Application.LoadLevel("level2");
			Assert.False(data.IsLockGgForWrite(bgs[1]));
			// A checkpoint of this level with no saved layers yet, as during SaveBg's wait.
			Assert.False(SavePointData.MakeCheckpoint(new SavePointRecord { levelName = "level2" }).IsLockGgForWrite(bgs[1]));
		}
	}
}
