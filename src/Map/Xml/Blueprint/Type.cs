using System.Xml.Serialization;

namespace Quantized.Game.SaveDatas.Map.Xml.Blueprint
{
	/// <summary>
	/// The kinds of blueprint a level holds.
	/// </summary>
	public enum Type
	{
		[XmlEnum("partA")]partA,
		[XmlEnum("partB")]partB,
		[XmlEnum("partC")]partC
	}
}
