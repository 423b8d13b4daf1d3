// Stand-in for the Unity engine: components, their transform, the 2D collider and scripts with coroutines.
using System;
using System.Collections;
using System.Threading;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform{
			get{ return gameObject.transform; }
		}

		public override string name{
			get{ return gameObject.name; }
			set{ gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class{
			return gameObject.GetComponent<T>();
		}
	}

	public sealed class Transform : Component
	{
		public Vector3 position;
	}

	public class Collider2D : Component
	{
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine through at once, sleeping out each WaitForSeconds it yields.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine){
			while (routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null)
					Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
			}
			return new Coroutine();
		}
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}
}
