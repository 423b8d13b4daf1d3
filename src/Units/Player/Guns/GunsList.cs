/*
 * Gun ids: GunNameById(0) gives heavy and GunNameById(1) gives uzi.
 */
namespace Quantized.Game.Units.Player.Guns
{
	public enum GunsList
	{
		heavy,
		uzi
	}
}
