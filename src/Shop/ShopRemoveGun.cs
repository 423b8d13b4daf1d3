/*
 * Each time the object is enabled, it removes the chosen gun from the shop's owned guns and saves
 * the shop file only if a gun was actually removed.
 */
using UnityEngine;
using Quantized.Game.Singleton;
using Quantized.Game.Units.Player.Guns;
using Quantized.Game.SaveDatas.Shema.Xml;

namespace Quantized.Game.SaveDatas.Shop
{
	public class ShopRemoveGun : MonoBehaviour
	{
		#region public variables and propertys
		[Tooltip("Bron ktora chcemy usunac - z kupionych")]
		public GunsList gun;

		#endregion public variables and propertys

		#region unity methods
		public void OnEnable(){
			if(ShopManager.instance.RemoveGun(gun)){
				ShopManager.instance.Save();
			}
		}
		#endregion unity methods
	}
}
