/*
 * Schematic entry identified by blueprint type and level name, both saved as attributes; count and
 * finalUnit are XmlIgnore, so after loading they read 0 and gun.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using Quantized.Game.Units.Player.Guns;
using Quantized.Game.SaveDatas.Map.Xml.Blueprint;

namespace Quantized.Game.SaveDatas.Shema.Xml
{
	[Serializable]
	public class ShemaUnit{

        public enum FinalType{
			[XmlEnum("gun")]gun,
			[XmlEnum("furnshing")]furnshing
		}

		[XmlAttribute("type")]
		public Map.Xml.Blueprint.Type type;
        [XmlAttribute("levelName")]
        public string levelName;
		[XmlIgnore]
		public int count;
		[XmlIgnore]
		public FinalType finalUnit;
	}
}
