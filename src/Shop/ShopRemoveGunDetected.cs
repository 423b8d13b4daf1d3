/*
 * Every frame, finds colliders in a rectangle offset from the object, removes each ThrowedGun's
 * gun from the shop and destroys its object, then saves once if any removal succeeded.
 */
using UnityEngine;
using Quantized.Game.Singleton;
using Quantized.Game.Units.Player.Guns;
using Quantized.Game.SaveDatas.Shema.Xml;

namespace Quantized.Game.SaveDatas.Shop
{
	public class ShopRemoveGunDetected : MonoBehaviour
	{
		#region public variables and propertys
		public Vector2 positionArea;
		public Vector2 sizeArea;

		#endregion public variables and propertys

		#region unity methods
		public void Start(){

		}
		
		public void OnDrawGizmos(){
            Gizmos.color = Color.white;
            // Draws the same rectangle that Update tests.
            Gizmos.DrawWireCube(positionArea + (Vector2)transform.position, sizeArea);
		}

		public void Update(){
			// The area is centered at positionArea plus the object's position; e.g. center (2,0)
			// and size (4,2) give corners (0,-1) and (4,1).
			Collider2D[] allCollider = Physics2D.OverlapAreaAll(positionArea - sizeArea*0.5f + (Vector2)transform.position, positionArea + sizeArea*0.5f +(Vector2)transform.position);
			bool save = false;
			for(int i = 0; i < allCollider.Length; i++){
				ThrowedGun t = allCollider[i].GetComponent<ThrowedGun>();
				if(t != null){
					// |= keeps save true after any success, so one Save covers several guns.
					save |= ShopManager.instance.RemoveGun(t.throwedGun, t.gameObject);
				}
			}
			if(save) ShopManager.instance.Save();
		}
		#endregion unity methods
	}
}
