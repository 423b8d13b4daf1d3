/*
 * The shop file's coin total, guns, furnishings and schematics. XmlSerializer leaves a field null
 * or zero when its element is missing.
 */
using System.Xml.Serialization;

namespace Quantized.Game.SaveDatas.Shop.Xml
{
	/// <summary>
	/// Root of shop.xml.
	/// </summary>
	[XmlRoot("shop")]
	public class Shop
	{
		[XmlElement]public int allCoins;
		[XmlElement]public Weapons weapons;
		[XmlElement]public Furnshing.Xml.Furnshings furnshings;
		[XmlElement]public Shema.Xml.Shema shema;
	}
}
