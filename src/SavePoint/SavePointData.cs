using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Quantized.Game.SaveDatas;
using Quantized.Game.Units.Player;
using Quantized.Game.Units.Player.Guns;
using Quantized.Game.Singleton;
using Quantized.Game.SaveDatas.Map;
using Quantized.Game.Blueprint;
using Quantized.Game.Camera;
using Quantized.Game.SaveDatas.SavePoint.Xml;
using Quantized.Game.Fx;

namespace Quantized.Game.SaveDatas.SavePoint{
    /// <summary>
    /// One checkpoint object survives scene loads and holds the last checkpoint; every property
    /// below reads or writes straight through to the wrapped Xml.SavePoint.
    /// </summary>
    public class SavePointData : SingleDontDestroy<SavePointData>{

        public static readonly string SAVE_POINT_DATA_NAME = "[SAVE POINT DATA: {0}]";
        Xml.SavePoint savePoint;

        public int currentCoinsCollected
        {
            get{
                return savePoint.coinsCollected;
            }
            private set{
                savePoint.coinsCollected = value;
            }
        }
        public List<string> currentWeaponsCollected
        {
            get{
                return savePoint.currentWeaponsCollected;
            }
            private set{
                savePoint.currentWeaponsCollected = value;
            }
        }

        List<BlueprintCollect> _currentBlueprintCollected;
        /// <summary>
        /// Returns the cached component list when it has entries; otherwise it builds new
        /// BlueprintCollect GameObjects from the serialized entries on every read.
        /// </summary>
        public List<BlueprintCollect> currentBlueprintCollected
        {
            get{
                if(_currentBlueprintCollected != null && _currentBlueprintCollected.Count > 0)
                    return _currentBlueprintCollected;
                else
                    return savePoint.blueprintConvert;
            }
            // The cache and the serializable copy are both set, so that a later SaveToXml writes
            // the same blueprints.
            private set{
                _currentBlueprintCollected = value;
                savePoint.blueprintConvert = _currentBlueprintCollected;
            }
        }

        public string levelName{
            get{
                return savePoint.levelName;
            }
            private set{
                savePoint.levelName = value;
            }
        }
        public Vector2 toPosition{
            get{
                return savePoint.toPosition;
            }
            private set{
                savePoint.toPosition = value;
            }
        }
        public Vector2 cameraToPosition{
            get{
                return savePoint.cameraToPosition;
            }
            private set{
                savePoint.cameraToPosition = value;
            }
        }

        public string teleportName{
            get{
                return savePoint.teleportName;
            }
            private set{
                savePoint.teleportName = value;
            }
        }

        public string moveLimitZone{
            get{
                return savePoint.moveLimitZone;
            }
            private set{
                savePoint.moveLimitZone = value;
            }
        }

        public List<BgMove.Datas> allBgMove{
            get{
                return savePoint.allBgMove;
            }
            private set{
                savePoint.allBgMove = value;
            }
        }

        public List<Xml.DataGuyProperty> guyData{
            get{
                return savePoint.guyData;
            }
            private set{
                savePoint.guyData = value;
            }
        }

        public int grenadeCurrentThrow
        {
            get{
                return savePoint.grenadeCurrentThrow;
            }
            private set{
                savePoint.grenadeCurrentThrow = value;
            }
        }

        public SavePointData() {
            savePoint = new Xml.SavePoint();
        }

        /// <summary>
        /// Lista danych naszego bohatera posprzedniego checkpoint
        /// </summary>
        /// <value>The find guy datas.</value>
        static List<Xml.DataGuyProperty> findGuyDatas
        {
            get{
                List<Xml.DataGuyProperty> returnList = null;
                // Returns null, not an empty list, when no object is tagged Player. Each tagged
                // object must carry a Guy component, or GetComponent returns null and the null
                // call throws.
                GameObject[] allObj = GameObject.FindGameObjectsWithTag("Player");
                if(allObj != null && allObj.Length > 0)
                {
                    returnList = new List<Xml.DataGuyProperty>(allObj.Length);
                    for(int i = 0; i < allObj.Length; i++)
                    {
                        returnList.Add(allObj[i].GetComponent<Guy>().data);
                    }
                }
                return returnList;
            }
        }

        /// <summary>
        /// A checkpoint from another level is thrown away on load, so it never positions objects in
        /// a scene it was not made for.
        /// </summary>
        public void OnLevelWasLoaded(int level){
            // reset na nowych danych checkpointa

            if(levelName != FxLoaderView.currentLevelName) {
                DestroySingleton();
                return;
            }

            OnResulection();
        }

		/// <summary>
		/// Metoda która jest wolana przez obiekty wymagające resulection z poprzedniej wersji danych poziomu
		/// </summary>
		public void OnResulection(){
			// Player objects without a Guy component, or without saved data matching both name and
			// id, are left as the scene placed them.
			GameObject[] allGuy = GameObject.FindGameObjectsWithTag ("Player");

			Guy currentGuy = null;
			Xml.DataGuyProperty findProperty = null;
			foreach (GameObject item in allGuy) {
				currentGuy = item.GetComponent<Guy> ();
				if (currentGuy != null)
				{
					findProperty = guyData.Find(x=> x.guyName == currentGuy.name && x.guyId == currentGuy.id);
					if(findProperty != null)
					    currentGuy.OnResulection (toPosition, findProperty, grenadeCurrentThrow);
				}
			}

            // Renew all collected map on Map manager
            RestoreCurrentCollectedMap();

            TeleportCamera();
		}

        /// <summary>
        /// Rebuilds the checkpoint from a loaded file. A level-only or default record gives null,
        /// and in that case any existing checkpoint is left in place.
        /// </summary>
        public static SavePointData MakeCheckpoint(Xml.SavePoint savePoint){

            if (savePoint.isOnlyLoadLevel || savePoint.isDefault) return null;

            // destroy before
            if(instance != null){
                // Only one checkpoint can exist, so the old one is destroyed before the new
                // GameObject is made.
                instance.DestroySingleton();
            }

			// create new Game
			GameObject go = new GameObject (string.Format(SAVE_POINT_DATA_NAME, FxLoaderView.currentLevelName));
			SavePointData data = go.AddComponent<SavePointData>();
			data.toPosition = savePoint.toPosition;
			data.cameraToPosition = savePoint.cameraToPosition;
			data.teleportName = savePoint.teleportName;
			data.moveLimitZone = savePoint.moveLimitZone;
            // The stored level name is copied here, not the current one, so OnLevelWasLoaded can
            // still reject this checkpoint in a different level.
            data.levelName = savePoint.levelName;
            data.grenadeCurrentThrow = savePoint.grenadeCurrentThrow;
			// current collecteds map
			data.currentCoinsCollected    = savePoint.coinsCollected;
			data.currentWeaponsCollected  = savePoint.currentWeaponsCollected;
			data.currentBlueprintCollected= savePoint.blueprintConvert;
            // all guyDatas
            data.guyData = savePoint.guyData;
			// all data bg position
			data.allBgMove = savePoint.allBgMove;

			return data;
		}

		/// <summary>
		/// Metoda uzywana przez checkpointy w celu zapisania pozycji i ustawien, aby po resulection
		/// odczytac wszelkie potrzebne dane. Ta metoda tworzy specjalny singleton, ktory zostanie
		/// uzyty do ustawienia poczatkowej pozycji gracza i kamery.
		/// </summary>
		/// <param name="toPosition">Start position player.</param>
		/// <param name="cameraToPosition">camera position where was set teleport</param>
		/// <param name="teleportName"> name for difference </param>
		/// <param name="zone">zone where words camera limit.</param>
		/// <param name="bgs">Bgs.</param>
		/// <param name="saveToFile"> save point to XML file  for reload game</param>
		public static SavePointData MakeCheckpoint(Vector2 toPosition, Vector2 cameraToPosition, string teleportName, string zone, BgMove[] bgs, int grenadeCurrentThrow, bool saveToFile = false){
            
            // destroy before
            if(instance != null){
				instance.DestroySingleton();
			}

			// create new Game
			GameObject go = new GameObject (string.Format(SAVE_POINT_DATA_NAME, FxLoaderView.currentLevelName));
			SavePointData data = go.AddComponent<SavePointData>();
			data.toPosition = toPosition;
			data.cameraToPosition = cameraToPosition;
			data.teleportName = teleportName;
			data.moveLimitZone = zone;
            data.levelName = FxLoaderView.currentLevelName;
            data.grenadeCurrentThrow = grenadeCurrentThrow;
            
            // current collecteds map
            data.currentCoinsCollected    = MapManager.instance.currentCollectedCoins;
            data.currentWeaponsCollected  = MapManager.instance.currentCollectedWeapons;
            data.currentBlueprintCollected= MapManager.instance.currentCollectedBlueprints;            
            // all guyDatas
            data.guyData = findGuyDatas;

			// Background data and the optional file write are delayed by one second (see SaveBg),
			// so they are not ready when this returns.
			data.StartCoroutine(data.SaveBg(bgs, saveToFile));

			return data;
        }

		void RestoreCurrentCollectedMap(){
            MapManager instanceManager = MapManager.instance;
            if (instanceManager != null)
            {
                instanceManager.currentCollectedCoins = currentCoinsCollected;
                instanceManager.currentCollectedWeapons = currentWeaponsCollected;
                instanceManager.currentCollectedBlueprints = currentBlueprintCollected;
            }
		}

		IEnumerator SaveBg(BgMove[] bgs, bool saveToFile){
			// allBgMove stays null during the one-second wait. Until then IsLockGgForWrite says
			// false, and MoveToCameraPositon skips backgrounds.
			allBgMove = null;
			yield return new WaitForSeconds (1);
			allBgMove = new List<BgMove.Datas>(bgs.Length);
			foreach (var item in bgs) {
				allBgMove.Add (item.datas);
			}
			// zapisz do XML jak chcesz...
			if(saveToFile)
				savePoint.SaveToXml();
		}

		/// <summary>
		/// ustawia pozycje kamery dla zmiennej (kamera ustawiana jest do parametru x,y) i (limit zone w moveLimitZone) na nowa wartosc
		/// </summary>
		/// <param name="cameraToPosition">Camera to position.</param>
		/// <param name="moveLimitZone">Move limit zone.</param>
		/// <param name="allBgMove">All bg move.</param>
		public static void MoveToCameraPositon(Vector2 cameraToPosition, string moveLimitZone, List<BgMove.Datas> allBgMove){
			
			GameObject objCamera = GameObject.FindWithTag ("MainCamera");
			if(objCamera){
				// The MainCamera object must carry CameraLookPlayer, or this call throws.
				objCamera.GetComponent<CameraLookPlayer> ().OnTeleportPosition (cameraToPosition, moveLimitZone);
			}

			if (allBgMove == null)
				return;

			BgMove[] allBg = GameObject.FindObjectsOfType<BgMove> ();
			// Saved layers are matched to scene layers by GameObject name. The first match wins,
			// and saved entries with no match are ignored.
			foreach (var item in allBgMove) {
				foreach (var bgMoveItem in allBg) {
					if (item.name == bgMoveItem.name) {
						bgMoveItem.TargetCameraPosition = cameraToPosition;
						bgMoveItem.datas = item;
						break;
					} 
				}
			}
		}


		/// <summary> metoda ta sprawdza czy wejscie dla bg moze byc zapisane w checkpoint</summary>
		public bool IsLockGgForWrite(BgMove bg){
			// Says true only when this checkpoint belongs to the current level and already holds a
			// saved entry with the same name as bg.
			if (FxLoaderView.currentLevelName != this.levelName || allBgMove == null)
				return false;
			foreach (var item in allBgMove) {
				if (item.name == bg.name)
					return true;
			}
			return false;
		}

		public void TeleportCamera(){
			SavePointData.MoveToCameraPositon (cameraToPosition, moveLimitZone, allBgMove);
		}
    }
}
