using System;
using System.IO;
using UnityEngine;
using Xunit;
using Quantized.Game.SaveDatas.SavePoint;
using Quantized.Game.SaveDatas.Shop;

// The engine's stand-in keeps static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quantized.Game.Tests
{
	/// <summary>
	/// Each test runs in level1, in a new temporary folder (the persistent data path), with the
	/// objects of the test before gone.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		protected GameTest(){
			Directory.CreateDirectory(folder);
			Directory.SetCurrentDirectory(folder);
			if (ShopManager.instance)
				ShopManager.instance.DestroySingleton();
			if (SavePointData.instance)
				SavePointData.instance.DestroySingleton();
			Application.LoadLevel("level1");
		}

		/// <summary>
		/// Starts the shop as a new game start does, dropping the one started before.
		/// </summary>
		protected static ShopManager StartShop(){
			if (ShopManager.instance)
				ShopManager.instance.DestroySingleton();
			ShopManager shop = new GameObject("Shop").AddComponent<ShopManager>();
			shop.Start();
			return shop;
		}

		public void Dispose(){
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(folder, true);
		}
	}
}
