using UnityEngine;

namespace Quantized.Game.Singleton
{
	/// <summary>
	/// A component whose last awoken object is the one instance, kept across level loads.
	/// </summary>
	public class SingleDontDestroy<T> : MonoBehaviour where T : SingleDontDestroy<T>
	{
		public static T instance;

		protected virtual void Awake(){
			instance = (T)this;
			DontDestroyOnLoad(gameObject);
		}

		/// <summary>
		/// Destroys this object, and when it is the instance, leaves none.
		/// </summary>
		public void DestroySingleton(){
			if(instance == this)
				instance = null;
			Destroy(gameObject);
		}
	}
}
