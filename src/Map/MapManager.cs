using System.Collections.Generic;
using UnityEngine;
using Quantized.Game.Blueprint;

namespace Quantized.Game.SaveDatas.Map
{
	/// <summary>
	/// What the player has collected in the current level; each level has its own.
	/// </summary>
	public class MapManager : MonoBehaviour
	{
		public static MapManager instance;

		public int currentCollectedCoins;
		public List<string> currentCollectedWeapons = new List<string>();
		public List<BlueprintCollect> currentCollectedBlueprints = new List<BlueprintCollect>();

		void Awake(){
			instance = this;
		}
	}
}
