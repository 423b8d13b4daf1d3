// Stand-in for the Unity engine: the base of its objects. A destroyed object compares equal to null.
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj){
			return (object)obj != null && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b){
			return a ? (object)a == (object)b : !b;
		}

		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}

		public override bool Equals(object other){
			return base.Equals(other);
		}

		public override int GetHashCode(){
			return base.GetHashCode();
		}

		/// <summary>
		/// Takes the object out of the scene at once: a GameObject with all its components.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject go = obj as GameObject;
			if (go != null){
				GameObject.all.Remove(go);
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			else
				((Component)obj).gameObject.components.Remove((Component)obj);
			obj.destroyed = true;
		}

		/// <summary>
		/// Copies a GameObject with its tag, position and components; each copied component gets Awake.
		/// </summary>
		public static Object Instantiate(Object original){
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = source.transform.position;
			foreach (Component component in source.components)
				if (!(component is Transform))
					copy.Attach((Component)component.MemberwiseClone());
			return copy;
		}

		/// <summary>
		/// Keeps the object's GameObject when Application.LoadLevel loads another level.
		/// </summary>
		public static void DontDestroyOnLoad(Object target){
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object{
			return GameObject.all.SelectMany(go => go.components).OfType<T>().ToArray();
		}
	}
}
