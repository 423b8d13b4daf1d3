/*
 * Serialized checkpoint record kept at "/Data/spd.xml" through SaveCode. Load reads the file and
 * copies every field into a fresh SavePoint. SaveToXml writes a copy of the current fields with
 * both marker flags cleared. SavePointOnlyLevel and SavePointDefault overwrite the file with a
 * nearly empty record that carries only a flag, and the level name for the first. Blueprints are
 * stored as BlueCollections records and turned back into BlueprintCollect components through
 * blueprintConvert, which is not written to the file itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Quantized.Game.Blueprint;
using Quantized.Game.Camera;
using Quantized.Game.SaveDatas.Shop.Xml;

namespace Quantized.Game.SaveDatas.SavePoint.Xml{
	[XmlRoot("savePoint")]
    public class SavePoint{

        static readonly string DATA_MAP = "/Data/spd.xml";

        /// <summary>
        /// XmlIgnore keeps this computed property out of the file; only currentBlueprintCollected
        /// is written.
        /// </summary>
        [XmlIgnore]
        public List<BlueprintCollect> blueprintConvert{
            get{
                // Each read builds new objects: one new GameObject with a BlueprintCollect
                // component per stored record. A null or empty stored list gives an empty list,
                // never null.
                List<BlueprintCollect> list = new List<BlueprintCollect>();
                if(currentBlueprintCollected != null && currentBlueprintCollected.Count > 0){
                    foreach (var item in currentBlueprintCollected) {
						GameObject go = new GameObject("Save Point - Blueprint");
						BlueprintCollect blue = go.AddComponent<BlueprintCollect>();
						blue.nameId = item.nameId;
						blue.type = item.type;
						list.Add(blue);
                    }
                }
                return list;
            }
            set{
                // A null or empty value returns early, so the stored list keeps its old contents
                // instead of being cleared.
                if (value == null || value.Count < 1) return;
                List<BlueCollections> list = new List<BlueCollections>();
                foreach (var item in value) {
					list.Add(new BlueCollections(item));
                }
                this.currentBlueprintCollected = list;
            }
        }

        [XmlElement]public int coinsCollected;
        [XmlElement]public string levelName;
        [XmlElement]public int grenadeCurrentThrow;
        [XmlElement]public Vector2 toPosition;
        [XmlElement]public Vector2 cameraToPosition;
        [XmlElement]public string teleportName;
        [XmlElement]public string moveLimitZone;
        [XmlElement]public List<BgMove.Datas> allBgMove;
        [XmlElement]public List<DataGuyProperty> guyData;
		[XmlElement]public List<string> currentWeaponsCollected;
		[XmlElement]public List<BlueCollections> currentBlueprintCollected;
        [XmlElement]public bool isOnlyLoadLevel; // wczytaj tylko poziom - poprzedni checkpoint zostanie wyczyszczony
		/// <summary>
		/// Marks a reset record; SavePointData.MakeCheckpoint(SavePoint) returns null when this or
		/// isOnlyLoadLevel is set.
		/// </summary>
		[XmlElement]public bool isDefault;

        public SavePoint()
        {
        }

        /// <summary>
        /// Wczytuje plik XML z informacjami dotyczacymi ostatniego zapisanego checkpointa
        /// </summary>
        public static SavePoint Load(){
			SaveCode<SavePoint> save = new SaveCode<SavePoint>(DATA_MAP);
			SavePoint value = null;
            // If loading fails, value stays null and Load returns null.
            if(save.Load()){
                value = new SavePoint();
                value.coinsCollected = save.document.coinsCollected;
                value.levelName = save.document.levelName;
                value.grenadeCurrentThrow = save.document.grenadeCurrentThrow;
                value.toPosition = save.document.toPosition;
                value.cameraToPosition = save.document.cameraToPosition;
                value.teleportName = save.document.teleportName;
                value.moveLimitZone = save.document.moveLimitZone;
                value.allBgMove = save.document.allBgMove;
                value.guyData = save.document.guyData;
                value.currentWeaponsCollected = save.document.currentWeaponsCollected;
                value.currentBlueprintCollected = save.document.currentBlueprintCollected;
                value.isOnlyLoadLevel = save.document.isOnlyLoadLevel;
				value.isDefault = save.document.isDefault;
            }
			return value;
        }

		/// <summary>
		/// Overwrites the save with a record that carries only the level name and the flag; every
		/// other field keeps its default value.
		/// </summary>
		public static bool SavePointOnlyLevel(string levelName){
			SaveCode<SavePoint> save = new SaveCode<SavePoint>(DATA_MAP);
			save.document = new SavePoint();
			save.document.isOnlyLoadLevel = true;
			save.document.levelName = levelName;
			return save.Save();
		}

		public static bool SavePointDefault(){
			SaveCode<SavePoint> save = new SaveCode<SavePoint>(DATA_MAP);
			save.document = new SavePoint();
			save.document.isDefault = true;
			return save.Save();
		}

        /// <summary>
        /// Zapisuje za pomoca XML obiekt description dotycacy poziomu gry
        /// </summary>
        public SavePoint SaveToXml(){
			SaveCode<SavePoint> save = new SaveCode<SavePoint>(DATA_MAP);
			// Writes a new copy, not this instance; both flags are forced to false so the record
			// counts as a real checkpoint. The copy is returned, and the result of Save is
			// ignored.
			save.document = new SavePoint();
            save.document.coinsCollected = coinsCollected;
            save.document.levelName = levelName;
            save.document.grenadeCurrentThrow = grenadeCurrentThrow;
            save.document.toPosition = toPosition;
            save.document.cameraToPosition = cameraToPosition;
            save.document.teleportName = teleportName;
            save.document.moveLimitZone = moveLimitZone;
            save.document.allBgMove = allBgMove;
            save.document.guyData = guyData;
            save.document.currentWeaponsCollected = currentWeaponsCollected;
            save.document.currentBlueprintCollected = currentBlueprintCollected;
            save.document.isOnlyLoadLevel = false;
			save.document.isDefault = false;
            save.Save();
            return save.document;
        }
    }
}
