using System;
using UnityEngine;
using System.Xml.Serialization;
using Quantized.Game.Units.Player;

namespace Quantized.Game.SaveDatas.SavePoint.Xml
{
	[Serializable]
	public class DataGuyProperty{

		[XmlElement]public string gunA;
		[XmlElement]public string gunB;
		[XmlElement]public string gunBig;
		[XmlElement]public bool isJet, isHelmet, isShoes;
		[XmlElement]public int jetCount;
		[XmlElement]public Vector2 jetBoxPos;
		[XmlElement]public string guyName;
		[XmlElement]public int guyId;

        public DataGuyProperty(string gA, string gB, string gBig, bool iJ, bool iH, bool iS, int jCount, Vector2 jBoxPos, string guyName, int guyId)
		{
			this.gunA = gA;
			this.gunB = gB;
			this.gunBig = gBig;
			this.isJet = iJ;
			this.isHelmet = iH;
			this.isShoes = iS;
			this.jetCount = jCount;
			this.jetBoxPos = jBoxPos;
			this.guyName = guyName;
			this.guyId = guyId;
		}

        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public DataGuyProperty()
        {
        }
	}
}
