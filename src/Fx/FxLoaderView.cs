using UnityEngine;

namespace Quantized.Game.Fx
{
	public class FxLoaderView : MonoBehaviour
	{
		/// <summary>
		/// The level the engine has loaded now.
		/// </summary>
		public static string currentLevelName{
			get{ return Application.loadedLevelName; }
		}
	}
}
