// Stand-in for the Unity engine: its levels, data folder, log, 2D area query, gizmos and inspector tooltip.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The current folder.
		/// </summary>
		public static string persistentDataPath{
			get{ return Directory.GetCurrentDirectory(); }
		}

		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// The level is loaded now: every object not kept by DontDestroyOnLoad goes.
		/// </summary>
		public static void LoadLevel(string name){
			loadedLevelName = name;
			foreach (GameObject go in GameObject.all.ToArray())
				if (!go.keptOnLoad)
					Object.Destroy(go);
		}
	}

	public static class Debug
	{
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// The colliders whose object lies in the rectangle between the two corners.
		/// </summary>
		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB){
			return Object.FindObjectsOfType<Collider2D>().Where(collider => {
				Vector3 p = collider.transform.position;
				return p.x >= Math.Min(pointA.x, pointB.x) && p.x <= Math.Max(pointA.x, pointB.x)
					&& p.y >= Math.Min(pointA.y, pointB.y) && p.y <= Math.Max(pointA.y, pointB.y);
			}).ToArray();
		}
	}

	/// <summary>
	/// Draws nothing: there is no renderer here.
	/// </summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireCube(Vector3 center, Vector3 size){
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public readonly string tooltip;

		public TooltipAttribute(string tooltip){
			this.tooltip = tooltip;
		}
	}
}
