using System.Collections.Generic;
using System.Xml.Serialization;

namespace Quantized.Game.SaveDatas.Shop.Xml
{
	public class Weapons
	{
		[XmlElement("gun")]
		public List<Gun> guns;
		/// <summary>
		/// Runtime-only: XmlSerializer cannot write a LinkedList.
		/// </summary>
		[XmlIgnore]
		public LinkedList<int> actives = new LinkedList<int>();
	}
}
