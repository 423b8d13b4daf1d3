using UnityEngine;
using Quantized.Game.SaveDatas.SavePoint.Xml;

namespace Quantized.Game.Units.Player
{
	/// <summary>
	/// A player: its guns, its gear and the grenades it can still throw.
	/// </summary>
	public class Guy : MonoBehaviour
	{
		public int id;
		public string gunA;
		public string gunB;
		public string gunBig;
		public bool isJet, isHelmet, isShoes;
		public int jetCount;
		public Vector2 jetBoxPos;
		public int grenadeCurrentThrow;

		/// <summary>
		/// This guy's state, to be kept in a checkpoint.
		/// </summary>
		public DataGuyProperty data{
			get{
				return new DataGuyProperty(gunA, gunB, gunBig, isJet, isHelmet, isShoes, jetCount, jetBoxPos, name, id);
			}
		}

		/// <summary>
		/// Brings the guy back at a checkpoint: moves it there and takes back the saved state.
		/// </summary>
		public void OnResulection(Vector2 toPosition, DataGuyProperty data, int grenadeCurrentThrow){
			transform.position = toPosition;
			gunA = data.gunA;
			gunB = data.gunB;
			gunBig = data.gunBig;
			isJet = data.isJet;
			isHelmet = data.isHelmet;
			isShoes = data.isShoes;
			jetCount = data.jetCount;
			jetBoxPos = data.jetBoxPos;
			this.grenadeCurrentThrow = grenadeCurrentThrow;
		}
	}
}
