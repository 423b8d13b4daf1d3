using UnityEngine;

namespace Quantized.Game.Camera
{
	/// <summary>
	/// The camera that follows the players inside its limit zone.
	/// </summary>
	public class CameraLookPlayer : MonoBehaviour
	{
		public string moveLimitZone;

		/// <summary>
		/// Moves the camera to position, keeping its depth, and sets its limit zone.
		/// </summary>
		public void OnTeleportPosition(Vector2 position, string moveLimitZone){
			transform.position = new Vector3(position.x, position.y, transform.position.z);
			this.moveLimitZone = moveLimitZone;
		}
	}
}
