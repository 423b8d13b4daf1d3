// Stand-in for the Unity engine: a scene object, kept in a live list for the Find calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name){
			this.name = name;
			transform = Attach(new Transform());
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			return Attach(new T());
		}

		/// <summary>
		/// Adds the component and sends it Awake, public or not, as the engine does.
		/// </summary>
		internal T Attach<T>(T component) where T : Component{
			component.gameObject = this;
			components.Add(component);
			MethodInfo awake = component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null)
				awake.Invoke(component, null);
			return component;
		}

		public T GetComponent<T>() where T : class{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return all.Where(go => go.tag == tag).ToArray();
		}

		public static GameObject FindWithTag(string tag){
			return all.FirstOrDefault(go => go.tag == tag);
		}
	}
}
