/*
 * Plain XML-serializable record of one collected blueprint, holding its nameId and type as
 * attributes so SavePoint can store blueprints without scene components.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using Quantized.Game.Singleton;
using Quantized.Game.Blueprint;

namespace Quantized.Game.SaveDatas.SavePoint.Xml
{
	public class BlueCollections
	{
		[XmlAttribute]
		public string nameId;
		[XmlAttribute]
		public Map.Xml.Blueprint.Type type;

		public BlueCollections(){   
		}
		
		public BlueCollections(BlueprintCollect blue){
			this.nameId = blue.nameId;
			this.type = blue.type;
		}
	}
}
