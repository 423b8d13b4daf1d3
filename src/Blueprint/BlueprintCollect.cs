using UnityEngine;

namespace Quantized.Game.Blueprint
{
	/// <summary>
	/// A blueprint lying in a level, to be collected.
	/// </summary>
	public class BlueprintCollect : MonoBehaviour
	{
		public string nameId;
		public SaveDatas.Map.Xml.Blueprint.Type type;
	}
}
