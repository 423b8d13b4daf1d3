/*
 * XML container for the shop's schematic units, each written as a repeated "unit" element.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using Quantized.Game.Units.Player.Guns;
using Quantized.Game.SaveDatas.Map.Xml.Blueprint;

namespace Quantized.Game.SaveDatas.Shema.Xml
{
	public class Shema
	{
        [XmlElement("unit")]
        public List<ShemaUnit> units;
	}
}
