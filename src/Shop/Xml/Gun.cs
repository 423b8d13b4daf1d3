using System.Xml.Serialization;
using Quantized.Game.Units.Player.Guns;

namespace Quantized.Game.SaveDatas.Shop.Xml
{
	public class Gun
	{
		[XmlAttribute("name")]
		public string name;

		public static Gun MakeNewGun(int id){
			return MakeNewGun(GunNameById(id));
		}

		public static Gun MakeNewGun(string name){
			Gun gun = new Gun();
			gun.name = name;
			return gun;
		}

		/// <summary>
		/// The name of the GunsList member with this id.
		/// </summary>
		public static string GunNameById(int id){
			return ((GunsList)id).ToString();
		}
	}
}
