/*
 * Builds a name-to-info map of weapons once. It loads all melee and projectile resources and
 * matches each against names listed one per line in a text asset. For a match it copies the melee
 * or ranged config found on the prefab. An asset with no match still gets an entry, with a null
 * icon and default configs.
 */
using UnityEngine;
using System.Collections.Generic;

public class SCR_WeaponsAssetsMap
{
	public struct WeaponInfo
	{
		public string				cardIcon;
		public string				weaponName;
		public int					weaponLevel;
		
		public TELBELOR_WeaponMeleeData   meleeConf;
		public TELBELOR_WeaponConfigData	 rangedConf;

		public WeaponInfo(string spriteIcon){
			weaponName = string.Empty;
			meleeConf = new TELBELOR_WeaponMeleeData();
			rangedConf = new TELBELOR_WeaponConfigData();
			cardIcon = spriteIcon;
			weaponLevel = 0;
		}
	}
	
	private UIAtlas		m_ItemCardAtlas;
	

	public Dictionary<string, WeaponInfo> m_weaponsAssetsMap = new Dictionary<string, WeaponInfo>();
	/// <summary>
	/// Set before loading, so any later call returns at once, even with a different text file.
	/// </summary>
	private bool		m_weaponAssetsReady = false;

	public void LoadWeaponsInfo(TextAsset _textFile){
		
		if(m_weaponAssetsReady)
		{
			return;
		}
		
		m_weaponAssetsReady = true;
		List<UnityEngine.Object> assetList = new List<Object>();		
		
		foreach(UnityEngine.Object o in Resources.LoadAll("melee") )
		{
			assetList.Add(o);
		}
		foreach(UnityEngine.Object o in Resources.LoadAll("projectiles") )
		{
			assetList.Add(o);
		}
				
		BetterList<string> onGoogleDriveList = new BetterList<string>();
		
		string[] words = _textFile.text.Split('\n');
			
		for(int i = 0; i < words.Length ; ++i)
		{
			// Trims the carriage return so files with CRLF line endings still match.
			onGoogleDriveList.Add(words[i].TrimEnd('\r'));
		}
		
		foreach(UnityEngine.Object obj in assetList)
			{
			
				//Ignore asset if is a revision
				if(obj.name.EndsWith("R")){
					continue;
				}
				
				// Names are cut in three steps. For 'abcdSword_Fire_01', dropping the first 4
				// characters and the last '_' suffix gives key 'Sword_Fire'. Dropping the next
				// suffix and lowering case gives lookup name 'sword'. A name with no '_' makes
				// LastIndexOf return -1 and Remove throw.
				string assetFileName = obj.name.Substring(4);
				assetFileName = assetFileName.Remove(assetFileName.LastIndexOf("_"));
				
				WeaponInfo weapon = new WeaponInfo(null);
				 
				 string assetSource = assetFileName.Remove(assetFileName.LastIndexOf("_")).ToLower();
				
				 foreach(string asset in onGoogleDriveList)
				 {
					 if(asset.ToLower().Equals(assetSource))
					 {
						 weapon = new WeaponInfo(asset);
						 // The cast assumes each matched resource is a GameObject; any other type
						 // throws here.
						 GameObject weaponAsset = (GameObject)obj;
						
						 weapon.weaponName = weaponAsset.name;
						
						 TELBELOR_WeaponMeleeConfig meleeConfig = weaponAsset.GetComponent<TELBELOR_WeaponMeleeConfig>();
						 TELBELOR_WeaponConfig rangedConfig = weaponAsset.GetComponent<TELBELOR_WeaponConfig>();
						
					     if(meleeConfig != null){
							 weapon.meleeConf = meleeConfig.getVal();
							 weapon.meleeConf.isEnable = true;
						 }
						
						 if(rangedConfig != null){
							 weapon.rangedConf = rangedConfig.getVal();
							 weapon.rangedConf.isEnable = true;
						 }
						
						weaponAsset = null;
						meleeConfig = null;
						rangedConfig = null;
						
						 break;
					 }
				 }
				 
					// Indexer assignment, so a later asset with the same key replaces the earlier
					// entry.
					m_weaponsAssetsMap[assetFileName] = weapon;
			}
		
		for(int i=assetList.Count, j=0; j< i; ++j){
			UnityEngine.Object obj = assetList[0];
			obj = null;
			assetList.Remove(obj);
		}
		
		 //Free atlasEntry
		 m_ItemCardAtlas = null;
	}
	

	void OnDestroy() {
		m_ItemCardAtlas = null;
	}		
}
