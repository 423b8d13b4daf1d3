/// <summary>Z tego skryptu mozna kozystac na skypie. Zawiera on wszelkie dane sklepu ktore sa zapisywane i odczytywane</summary>
using UnityEngine;
using Quantized.Game.SaveDatas.Shop.Xml;
using Quantized.Game.SaveDatas;
using System.Collections.Generic;
using Quantized.Game.Units.Player;
using Quantized.Game.Units.Player.Guns;
using Quantized.Game.Singleton;
using Quantized.Game.SaveDatas.Furnshing.Xml;
using Quantized.Game.SaveDatas.Shema.Xml;

namespace Quantized.Game.SaveDatas.Shop{
	/// <summary>
	/// Persistent singleton that owns the shop save at "/Data/shop.xml". Start loads it, or builds
	/// and saves defaults. The public methods change shop.document in memory only, and nothing
	/// reaches disk until Save is called.
	/// </summary>
	public class ShopManager : SingleDontDestroy<ShopManager> {

        #region === events
        public delegate void ActionEvent();
        #endregion

        #region === Public values
        /// <summary>
        /// Passed to SaveCode as its second argument when the shop file is loaded.
        /// </summary>
        public bool viewLogInStart;
        #endregion
		
        #region === Private values
        SaveCode<Xml.Shop> shop;
        static readonly string DATA_MAP = "/Data/shop.xml";
        #endregion
		
        #region === Public methods

        /// <summary>
        /// Returns null if the shop, document, weapons or guns list is missing; allCollectedCoints
        /// returns 0 in the same case.
        /// </summary>
        public List<Gun> allGuns{
            get{
                if(shop != null && shop.document != null && shop.document.weapons != null && shop.document.weapons.guns != null){
                    return shop.document.weapons.guns;
                }
                return null;
            }
        }
        public LinkedList<int> activeWeapons{
            get{
                if(shop != null && shop.document != null && shop.document.weapons != null && shop.document.weapons.actives != null){
                    return shop.document.weapons.actives;
                }
                return null;
            }
        }
        public int allCollectedCoints{
            get{
                if(shop != null && shop.document != null){
                    return shop.document.allCoins;
                }
                return 0;
            }
        }

		/// <summary>
		/// Unlike the getters above, this reads shop.document.weapons.guns with no null checks, so
		/// LoadShopMap must have run first.
		/// </summary>
		public List<string> allCollectedGuns{
			get{
				List<string> list = new List<string>();
				foreach (var item in shop.document.weapons.guns) {
					list.Add(item.name);
				}
				return list;
			}
		}

		/// <summary>
		/// Zwieszenie monet
		/// </summary>
		/// <param name="val">Value.</param>
		public void OnAddedCoins(int val){
            // Changes only the in-memory document; call Save to write it.
            shop.document.allCoins += val;
		}

		/// <summary>
		/// Metoda dodaje jedna dzida
		/// </summary>
		/// <param name="gun">Gun.</param>
		public void OnAddGun (GunsList gun){
			// Locks on the guns list object itself while the new gun is added.
			lock(shop.document.weapons.guns){
				shop.document.weapons.guns.Add(Gun.MakeNewGun((int)gun));
			}
		}

		/// <summary>
		/// Usuwa określoną broń z equipmenta
		/// </summary>
		/// <returns>The gun.</returns>
		/// <param name="gun">Gun.</param>
		public bool RemoveGun(GunsList gun, GameObject gObject = null){
			lock(shop.document.weapons.guns){
				// Guns are matched by the enum member's name, and only the first match is removed.
				// gObject is destroyed only when a gun was actually removed.
				Gun foundGun = shop.document.weapons.guns.Find(x=> x.name == gun.ToString());
				if(foundGun != null && shop.document.weapons.guns.Remove(foundGun)){
					if(gObject != null){
						GameObject.Destroy(gObject);
					}
					return true;
				}
			}
			return false;
		}

		public void OnAddedFurnshingUnit(FurnUnit unit){
			// The furnishing container and its list are created on the first add.
			if(shop.document.furnshings == null){
				shop.document.furnshings = new Furnshing.Xml.Furnshings();
				shop.document.furnshings.units = new List<FurnUnit>();
			}
			shop.document.furnshings.units.Add(unit);
		}

		/// <summary>
		/// Records the schematic, then grants its result: the gun or the furnishing, chosen by
		/// unit.finalUnit. The other argument is ignored.
		/// </summary>
		public void OnAddedShema(ShemaUnit unit, GunsList finalGun, FurnUnit finalFurn){
			if(shop.document.shema == null){
				shop.document.shema = new Shema.Xml.Shema();
				shop.document.shema.units = new List<ShemaUnit>();
			}
			shop.document.shema.units.Add(unit);

			switch (unit.finalUnit) {
				case ShemaUnit.FinalType.gun: OnAddGun(finalGun); break;
				case ShemaUnit.FinalType.furnshing: OnAddedFurnshingUnit(finalFurn); break;
			}
		}
		
		#endregion
		
		#region === Private methods
		/// <summary>
		/// Loads the shop here, so members that read shop.document without checks need Start to
		/// have run first.
		/// </summary>
		public void Start(){	
			LoadShopMap ();
		}
		
		public Xml.Shop LoadShopMap(){
			shop = new SaveCode<Xml.Shop> (DATA_MAP, viewLogInStart);
            // When loading fails, default data is built and written back to the file at once.
            if(!shop.Load()){
                // generate defautl shop
                MakeDefaultData();
                shop.Save();
            }
			return shop != null ? shop.document : null;
		}

		public bool IsCheckGun(string name){
            Gun gun = shop.document.weapons.guns.Find(x=> x.name == name);
			return gun == null ? false : true;
		}

		public void SaveCollectedsGuns(string name){
            // Adds a gun by name only when no gun with that name exists, so no duplicates; nothing
            // is saved here.
            Gun gun = shop.document.weapons.guns.Find(x=> x.name == name);
            if(gun == null)
                shop.document.weapons.guns.Add(Gun.MakeNewGun(name));
		}

		/// <summary>
		/// Saves the map.
		/// </summary>
		public void Save(){
			shop.Save();
		}

		/// <summary>
		/// Returns a new instance of original only when a furnishing with this name is owned, and
		/// null otherwise. The caller owns the returned object.
		/// </summary>
		public GameObject FindFurnishingUnit(string name, GameObject original){
			if (shop.document.furnshings != null) {
				foreach (var item in shop.document.furnshings.units) {
					if(item.name == name){
						GameObject go = GameObject.Instantiate(original) as GameObject;
						// The copy is named after the original inside brackets, e.g. "Lamp"
						// becomes "[Lamp]".
						go.name = string.Format("[{0}]", original.name);
						return go;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Checks shop, document and furnishings for null, but not the units list.
		/// </summary>
		public bool IsFurnishing(string name){
			if(shop != null 
			   && shop.document != null
               && shop.document.furnshings != null)
            foreach (var item in shop.document.furnshings.units) {
                if(item.name == name){
                    return true;
                }
            }
			return false;
		}
		#endregion

		#region Header
		void MakeDefaultData()
		{
			Xml.Shop description = new Xml.Shop();
            // The default shop starts with this fixed coin count and two guns, heavy and uzi.
            description.allCoins = 888888888;
            description.weapons = new Weapons();
            description.weapons.guns = new List<Gun>();
            description.weapons.guns.Add(Gun.MakeNewGun(GunsList.heavy.ToString()));
            description.weapons.guns.Add(Gun.MakeNewGun(GunsList.uzi.ToString()));
		    shop.document = description;
		}

		public bool IsGunAdded(GunsList gun){
			// Turns the numeric id into a gun name, then searches ShopManager.instance.allGuns
			// instead of this object's own data.
			string gunName = Gun.GunNameById((int)gun);
			Gun foundGun = ShopManager.instance.allGuns.Find(x=> x.name == gunName);
			return foundGun != null ? true : false;
		}

        public bool IsFurnishingAdded(string name){
            // Returns false when no furnishing data exists yet.
            if(shop.document.furnshings == null || shop.document.furnshings.units == null) return false;
            FurnUnit furn = shop.document.furnshings.units.Find(x=> x.name == name);
            return furn != null ? true : false;
        }

        public bool IsShemaAdded(ShemaUnit unit){
            // False when the shop, its document or the schematic list is missing.
            if(shop == null || shop.document == null || shop.document.shema == null || shop.document.shema.units == null){
                return false;
            }
            // A schematic counts as added when one with the same levelName and type exists; count
            // and finalUnit are not compared.
            ShemaUnit findedShema = shop.document.shema.units.Find(x=> x.levelName == unit.levelName && x.type == unit.type);
            return findedShema != null ? true : false;
        }
		#endregion
	}
}
