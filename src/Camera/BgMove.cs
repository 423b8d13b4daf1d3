using UnityEngine;

namespace Quantized.Game.Camera
{
	/// <summary>
	/// A background layer moving with the camera.
	/// </summary>
	public class BgMove : MonoBehaviour
	{
		/// <summary>
		/// A layer's name and position, as a checkpoint keeps them.
		/// </summary>
		public class Datas
		{
			public string name;
			public Vector3 position;
		}

		public Vector2 TargetCameraPosition { get; set; }

		/// <summary>
		/// Gets this layer's data; setting puts the layer back where the data has it.
		/// </summary>
		public Datas datas{
			get{
				Datas value = new Datas();
				value.name = name;
				value.position = transform.position;
				return value;
			}
			set{
				transform.position = value.position;
			}
		}
	}
}
