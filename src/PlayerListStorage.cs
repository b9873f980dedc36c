/*
 * Saves and loads the roster as a BinaryFormatter file in the persistent data folder, and loading
 * uses a binder that limits which types it will bind.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class PlayerListStorage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	 public   static void plistSave( System.Collections.ArrayList playerList)
	{
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		// File.Create overwrites any earlier save.
		FileStream fileStream = File.Create(Application.persistentDataPath+ "/PlayerListInfo.dat");
	
		binaryFormatter.Serialize(fileStream, playerList);
		
		fileStream.Close();
	}
	public   static void  plistLoad( )
	{
		// Without a save file GameConstants.teamPlayerList is left as it is, and loadPlayerList
		// then fills it if it holds fewer than ten.
		if(File.Exists( Application.persistentDataPath+ "/PlayerListInfo.dat") )
		{ 
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		binaryFormatter.Binder = new PlayerListBinder();
		using(FileStream fileStream = File.Open(Application.persistentDataPath+ "/PlayerListInfo.dat" , FileMode.Open )){
		GameConstants.teamPlayerList = (ArrayList)binaryFormatter.Deserialize(fileStream);
		
		fileStream.Close();
		}
		}
	}

	// Only the types the player list is made of may be read back from the save file.
	private class PlayerListBinder : SerializationBinder {
		/// <summary>
		/// Types are matched by full name only, and the assembly name is ignored. The exception
		/// thrown for any other name is not caught in plistLoad, so it reaches plistLoad's caller.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if(typeName == typeof(ArrayList).FullName)
				return typeof(ArrayList);
			if(typeName == typeof(TeamManagement).FullName)
				return typeof(TeamManagement);
			throw new SerializationException("Unexpected type in player list: " + typeName);
		}
	}

}
