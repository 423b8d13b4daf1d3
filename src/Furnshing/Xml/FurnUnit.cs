/*
 * One owned furnishing, kept in shop.xml by its name attribute.
 */
using System.Xml.Serialization;

namespace Quantized.Game.SaveDatas.Furnshing.Xml
{
	public class FurnUnit
	{
		[XmlAttribute("name")]
		public string name;
	}
}
