using UnityEngine;

namespace Quantized.Game.Units.Player.Guns
{
	/// <summary>
	/// A gun the player has thrown away, lying in the level.
	/// </summary>
	public class ThrowedGun : MonoBehaviour
	{
		public GunsList throwedGun;
	}
}
