// Stand-in for the Unity engine: its vector and colour values.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b){
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b){
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator *(Vector2 a, float d){
			return new Vector2(a.x * d, a.y * d);
		}

		public static implicit operator Vector2(Vector3 v){
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v){
			return new Vector3(v.x, v.y, 0);
		}

		/// <summary>
		/// This stub prints plain floats such as (12, 3), while Unity prints each part with a fixed
		/// count of decimals.
		/// </summary>
		public override string ToString(){
			return string.Format("({0}, {1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString(){
			return string.Format("({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white{
			get{ return new Color(1, 1, 1, 1); }
		}
	}
}
