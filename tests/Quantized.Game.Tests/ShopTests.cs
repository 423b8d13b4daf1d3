/*
 * Tests ShopManager against Data/shop.xml in GameTest's fresh folder: the default shop when the
 * file is missing or unreadable, reads from a written file, coins and guns that survive only a
 * Save, gun removal, furnishing copies and schematics. StartShop drops the running shop and starts
 * a new one. A later StartShop call therefore plays a restart that reads back whatever was last
 * saved.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;
using Quantized.Game.SaveDatas.Furnshing.Xml;
using Quantized.Game.SaveDatas.Shema.Xml;
using Quantized.Game.SaveDatas.Shop;
using Quantized.Game.Units.Player.Guns;
using BlueprintType = Quantized.Game.SaveDatas.Map.Xml.Blueprint.Type;

namespace Quantized.Game.Tests
{
	public class ShopTests : GameTest
	{
		/// <summary>
		/// The coin count a new shop gets when no readable file exists.
		/// </summary>
		const int DEFAULT_COINS = 888888888;

		[Theory]
		[InlineData(null)]
		[InlineData("<shop><allCoins>")]
		public void Start_WithoutReadableFile_MakesAndWritesTheDefaultShop(string file){
			if (file != null){
				Directory.CreateDirectory("Data");
				File.WriteAllText("Data/shop.xml", file);
			}
			ShopManager shop = StartShop();
			Assert.Equal(DEFAULT_COINS, shop.allCollectedCoints);
			Assert.Equal(new[] { "heavy", "uzi" }, shop.allCollectedGuns);
			// The default shop is written to the file at once.
			XElement saved = XDocument.Load("Data/shop.xml").Root;
			Assert.Equal(DEFAULT_COINS.ToString(), saved.Element("allCoins").Value);
			Assert.Equal(new[] { "heavy", "uzi" }, saved.Element("weapons").Elements("gun").Select(gun => gun.Attribute("name").Value));
		}

		[Fact]
		public void Reads_AnswerFromTheShopFile(){
			Directory.CreateDirectory("Data");
			// The file holds 5 coins and one uzi, with no furnishings or schematics.
			File.WriteAllText("Data/shop.xml", "<shop><allCoins>5</allCoins><weapons><gun name=\"uzi\" /></weapons></shop>");
			ShopManager shop = StartShop();
			Assert.Equal(5, shop.allCollectedCoints);
			Assert.Equal("uzi", Assert.Single(shop.allGuns).name);
			Assert.Equal(new[] { "uzi" }, shop.allCollectedGuns);
			// Nothing active is read from the file.
			Assert.Empty(shop.activeWeapons);
			// IsCheckGun looks a gun up by name; IsGunAdded looks it up by GunsList member.
			Assert.True(shop.IsCheckGun("uzi"));
			Assert.False(shop.IsCheckGun("heavy"));
			Assert.True(shop.IsGunAdded(GunsList.uzi));
			Assert.False(shop.IsGunAdded(GunsList.heavy));
		}

		[Fact]
		public void Coins_OnlySavedOnesAreReadOnTheNextStart(){
			ShopManager shop = StartShop();
			shop.OnAddedCoins(12);
			Assert.Equal(DEFAULT_COINS + 12, shop.allCollectedCoints);
			shop.Save();
			shop.OnAddedCoins(1);
			// Only the saved 12 coins come back: 888888888 + 12 = 888888900, and the unsaved 1 is
			// lost.
			Assert.Equal(DEFAULT_COINS + 12, StartShop().allCollectedCoints);
		}

		[Fact]
		public void GunsIn_OnAddGunAddsAlwaysAndSaveCollectedsGunsOnlyANewOne(){
			ShopManager shop = StartShop();
			shop.OnAddGun(GunsList.uzi);
			shop.SaveCollectedsGuns("rifle");
			shop.SaveCollectedsGuns("heavy");
			// Default heavy, uzi, then a duplicate uzi and a new rifle. heavy is already held, so
			// it is skipped.
			Assert.Equal(new[] { "heavy", "uzi", "uzi", "rifle" }, shop.allCollectedGuns);
		}

		[Fact]
		public void RemoveGun_TakesTheFirstMatchAndDestroysTheObjectOnlyWhenAGunWent(){
			ShopManager shop = StartShop();
			shop.OnAddGun(GunsList.heavy);
			GameObject thrown = new GameObject("thrown");
			// From heavy, uzi, heavy the first heavy goes, and the given object is destroyed.
			Assert.True(shop.RemoveGun(GunsList.heavy, thrown));
			Assert.False(thrown);
			Assert.Equal(new[] { "uzi", "heavy" }, shop.allCollectedGuns);
			Assert.True(shop.RemoveGun(GunsList.uzi));
			GameObject kept = new GameObject("kept");
			// No uzi is left, so nothing goes and the object stays.
			Assert.False(shop.RemoveGun(GunsList.uzi, kept));
			Assert.True(kept);
			Assert.False(shop.IsGunAdded(GunsList.uzi));
		}

		[Fact]
		public void ShopRemoveGun_OnEnable_RemovesItsGunAndSavesOnlyWhenOneWent(){
			// This coin is not saved yet. OnEnable saves after removing heavy, so the coin reaches
			// the file too.
			StartShop().OnAddedCoins(1);
			ShopRemoveGun remove = new GameObject("remove").AddComponent<ShopRemoveGun>();
			remove.gun = GunsList.heavy;
			remove.OnEnable();
			ShopManager shop = StartShop();
			Assert.Equal(new[] { "uzi" }, shop.allCollectedGuns);
			Assert.Equal(DEFAULT_COINS + 1, shop.allCollectedCoints);
			shop.OnAddedCoins(1);
			// No heavy is left, so nothing is saved and the second coin is lost.
			remove.OnEnable();
			Assert.Equal(DEFAULT_COINS + 1, StartShop().allCollectedCoints);
		}

		[Fact]
		public void ShopRemoveGunDetected_Update_RemovesTheThrownGunsInItsAreaAndSaves(){
			StartShop().OnAddGun(GunsList.uzi);
			ShopRemoveGunDetected area = new GameObject("area").AddComponent<ShopRemoveGunDetected>();
			area.transform.position = new Vector3(5, 5, 0);
			area.positionArea = new Vector2(1, 0);
			area.sizeArea = new Vector2(2, 2);
			GameObject inside = Thrown(GunsList.uzi, new Vector3(6, 5, 0));
			GameObject corner = Thrown(GunsList.heavy, new Vector3(7, 6, 0));
			GameObject outside = Thrown(GunsList.uzi, new Vector3(4.9f, 5, 0));
			// A collider without ThrowedGun is left alone.
			GameObject plain = new GameObject("plain");
			plain.transform.position = new Vector3(6, 5, 0);
			plain.AddComponent<Collider2D>();
			area.Update();
			Assert.False(inside);
			Assert.False(corner);
			Assert.True(outside);
			Assert.True(plain);
			// heavy, uzi, uzi loses one uzi and one heavy. Reading this back shows Update saved.
			Assert.Equal(new[] { "uzi" }, StartShop().allCollectedGuns);
		}

		static GameObject Thrown(GunsList gun, Vector3 position){
			GameObject go = new GameObject("thrown " + gun);
			go.transform.position = position;
			// The Collider2D is what Physics2D.OverlapAreaAll finds.
			go.AddComponent<Collider2D>();
			go.AddComponent<ThrowedGun>().throwedGun = gun;
			return go;
		}

		[Fact]
		public void Furnishings_FoundAndCopiedOnlyWhenOwned(){
			ShopManager shop = StartShop();
			GameObject sofa = new GameObject("Sofa");
			Assert.False(shop.IsFurnishing("sofa"));
			Assert.False(shop.IsFurnishingAdded("sofa"));
			Assert.Null(shop.FindFurnishingUnit("sofa", sofa));
			shop.OnAddedFurnshingUnit(new FurnUnit { name = "sofa" });
			Assert.True(shop.IsFurnishing("sofa"));
			Assert.True(shop.IsFurnishingAdded("sofa"));
			Assert.False(shop.IsFurnishingAdded("bed"));
			GameObject copy = shop.FindFurnishingUnit("sofa", sofa);
			Assert.NotSame(sofa, copy);
			// The copy is a new object named after the original, in brackets.
			Assert.Equal("[Sofa]", copy.name);
			Assert.Null(shop.FindFurnishingUnit("bed", sofa));
		}

		[Fact]
		public void Schematics_UnlockTheirItemAndAreKnownByLevelAndType(){
			ShopManager shop = StartShop();
			ShemaUnit gunShema = new ShemaUnit { levelName = "level1", type = BlueprintType.partA, finalUnit = ShemaUnit.FinalType.gun };
			Assert.False(shop.IsShemaAdded(gunShema));
			// A gun schematic adds its gun and ignores the furnishing.
			shop.OnAddedShema(gunShema, GunsList.uzi, new FurnUnit { name = "bed" });
			Assert.Equal(new[] { "heavy", "uzi", "uzi" }, shop.allCollectedGuns);
			Assert.False(shop.IsFurnishingAdded("bed"));
			// A furnishing schematic adds lamp and no gun, so the count stays at 3.
			shop.OnAddedShema(new ShemaUnit { levelName = "level2", type = BlueprintType.partB, finalUnit = ShemaUnit.FinalType.furnshing }, GunsList.uzi, new FurnUnit { name = "lamp" });
			Assert.Equal(3, shop.allCollectedGuns.Count);
			Assert.True(shop.IsFurnishingAdded("lamp"));
			shop.Save();
			shop = StartShop();
			// After a saved restart, schematics are known by level and type together; finalUnit is
			// not given in these lookups.
			Assert.True(shop.IsShemaAdded(new ShemaUnit { levelName = "level1", type = BlueprintType.partA }));
			Assert.True(shop.IsShemaAdded(new ShemaUnit { levelName = "level2", type = BlueprintType.partB }));
			Assert.False(shop.IsShemaAdded(new ShemaUnit { levelName = "level1", type = BlueprintType.partB }));
			Assert.False(shop.IsShemaAdded(new ShemaUnit { levelName = "level2", type = BlueprintType.partA }));
		}
	}
}
