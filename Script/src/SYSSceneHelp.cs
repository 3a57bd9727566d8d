/*
 * Sorts server scene-change level types into client SceneType groups. GetPlayerSceneType does the
 * mapping, and each Is method tests its result, so a change to the grouping there updates them
 * all.
 */
using UnityEngine;

public class SYSSceneHelp :Singleton<SYSSceneHelp>
{
	public SceneType GetPlayerSceneType(int iLevelType)
	{
		// The checks run in order, and a value that matches none of them returns ST_NONE.
		if (iLevelType == sanguoprotocol.SceneChangeParam.SCENE_BATTLE || 
			iLevelType == sanguoprotocol.SceneChangeParam.SCENE_PVE_BATTLE)
		{
			return SceneType.ST_BATTLEFIELD;
		}
		else if (iLevelType == sanguoprotocol.SceneChangeParam.SCENE_ENTER || 
			iLevelType == sanguoprotocol.SceneChangeParam.SCENE_CITY || 
			iLevelType == sanguoprotocol.SceneChangeParam.SCENE_PVE_ENTER)
		{
			return SceneType.ST_CITY;
		}
		else if (iLevelType == sanguoprotocol.SceneChangeParam.SCENE_DEFAULT ||
			 iLevelType == sanguoprotocol.SceneChangeParam.SCENE_LOGIN ||
			 iLevelType == sanguoprotocol.SceneChangeParam.SCENE_SEVERPLAYER)
		{
			return SceneType.ST_OTHER;
		}
		else if (iLevelType == sanguoprotocol.SceneChangeParam.SCENE_GUILD_ENTER ||
			iLevelType == sanguoprotocol.SceneChangeParam.SCENE_GUILD_CITY)
		{
			return SceneType.ST_Guild;
		}
		else if (iLevelType == sanguoprotocol.SceneChangeParam.SCENE_GUILD_BATTLE)
		{
			return SceneType.ST_Guild_War;
		}
		else if (iLevelType == sanguoprotocol.SceneChangeParam.SCENE_TOURNAMENTBATTLE)
		{
			return SceneType.ST_CUPCOUNTRY;
		}
		
		// Unknown types, including any scene id not listed above, end up here.
		return SceneType.ST_NONE;
	}
	
	public bool IsInGameScene(int iLevelType)
	{
		SceneType ePlayerSceneType = GetPlayerSceneType(iLevelType);
		
		// Only battlefield and city count; guild, guild war and tournament scenes return false.
		if (ePlayerSceneType == SceneType.ST_BATTLEFIELD || ePlayerSceneType == SceneType.ST_CITY)
			return true;
		
		return false;
	}
	
	public bool IsInCityScene(int iLevelType)
	{
		SceneType ePlayerSceneType = GetPlayerSceneType(iLevelType);
		
		// City covers SCENE_ENTER, SCENE_CITY and SCENE_PVE_ENTER but not SCENE_GUILD_CITY.
		if (ePlayerSceneType == SceneType.ST_CITY)
			return true;
		
		return false;
	}
	
	public bool IsInBattleScene(int iLevelType)
	{
		SceneType ePlayerSceneType = GetPlayerSceneType(iLevelType);
		
		if (ePlayerSceneType == SceneType.ST_BATTLEFIELD)
			return true;
		
		return false;
	}

}
