/*
 * Serializable snapshot of one player character's state (three gun slot names, jet, helmet and
 * shoes flags, jet count, jet box position), plus the guyName and guyId pair that says which
 * character it belongs to.
 */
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

        public DataGuyProperty(string gunA, string gunB, string gunBig, bool isJet, bool isHelmet, bool isShoes, int jetCount, Vector2 jetBoxPos, string guyName, int guyId)
		{
			this.gunA = gunA;
			this.gunB = gunB;
			this.gunBig = gunBig;
			this.isJet = isJet;
			this.isHelmet = isHelmet;
			this.isShoes = isShoes;
			this.jetCount = jetCount;
			this.jetBoxPos = jetBoxPos;
			this.guyName = guyName;
			this.guyId = guyId;
		}

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when reading.
        /// </summary>
        public DataGuyProperty()
        {
        }
	}
}
