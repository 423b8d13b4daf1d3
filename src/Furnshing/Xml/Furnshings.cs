/*
 * The shop's owned furnishings, each written as a repeated unit element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Quantized.Game.SaveDatas.Furnshing.Xml
{
	public class Furnshings
	{
		[XmlElement("unit")]
		public List<FurnUnit> units;
	}
}
