using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Quantized.Game.SaveDatas
{
	/// <summary>
	/// One XML file under the engine's persistent data path, read into and written from document.
	/// </summary>
	public class SaveCode<T> where T : class
	{
		public T document;
		readonly string path;
		readonly bool viewLog;

		public SaveCode(string map) : this(map, false){
		}

		public SaveCode(string map, bool viewLog){
			this.path = Application.persistentDataPath + map;
			this.viewLog = viewLog;
		}

		/// <summary>
		/// True when the file was read; false when it is missing or unreadable.
		/// </summary>
		public bool Load(){
			if(!File.Exists(path)){
				Log("missing");
				return false;
			}
			try{
				using(FileStream stream = File.OpenRead(path)){
					document = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
				}
			}
			catch(InvalidOperationException e){
				Log("unreadable: " + e.Message);
				return false;
			}
			Log("loaded");
			return true;
		}

		/// <summary>
		/// Writes document to the file, making its folder; false when it cannot be written.
		/// </summary>
		public bool Save(){
			try{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using(FileStream stream = File.Create(path)){
					new XmlSerializer(typeof(T)).Serialize(stream, document);
				}
			}
			catch(Exception e) when (e is IOException || e is UnauthorizedAccessException){
				Log("not saved: " + e.Message);
				return false;
			}
			Log("saved");
			return true;
		}

		void Log(string what){
			if(viewLog)
				Debug.Log(string.Format("{0}: {1}", path, what));
		}
	}
}
