/*
 * Runs a city scene: it spawns the local avatar under a shared PlayerRoot object, sets background
 * music and shadow settings, and mirrors the remote players held by SYSRemotePlayerSystem as
 * RemoteCityPlayer views. Each frame, Update compares that system's dirty flag with the last one
 * seen. On a change, UpdatePlayerInfo splits the new player table against m_kPlayers into add,
 * remove and update lists, and UpdatePlayerUI hands them to two coroutines that spawn and destroy
 * views one at a time, taking turns through m_bAdding, m_bRemoving and m_bTurnToAdd. A change in
 * the holiday open state is broadcast as MN_Holiday_GiftInfo; CityGiftBox answers with
 * MN_Holiday_GiftInfoCity, which reloads NPCs here through RefreshNPC. Holiday decorations, fog
 * and lightmaps are picked once at load, by server-time day or night.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class City : MonoBehaviour
{
	/// <summary>
	/// Set in Start from the quality level; because it is static, it keeps the value from the last
	/// city scene that started.
	/// </summary>
	public static bool s_bUseHighQualityShadows;

    /// <summary>
    /// Parent of the local avatar and of every remote view; CitySceneLoaded creates it, and Start
    /// adds PlanarShadows to it only after that call.
    /// </summary>
    private GameObject playerRoot;
    /// <summary>
    /// Start copies these three values into the static shadow settings of CityPlayer and
    /// RemoteCityPlayer; the sign of the angle also picks the planar shadow direction.
    /// </summary>
    public float m_fShadowAngle = 40.0f;
    public float m_fShadowXScale = 1.0f;
    public float m_fShadowZScale = 1.0f;

    public Game m_kGame  = null;
    public GameObject m_kHolidayObject = null;
    public GameObject m_kHolidayDayObject = null;
    public GameObject m_kHolidayNightObject = null;

    private CityPlayer m_kMyself = null;
    /// <summary>
    /// Last copy of the remote player table, keyed by player id; UpdatePlayerInfo clears and
    /// refills it on each dirty pass.
    /// </summary>
    private Dictionary<uint, SYSRemotePlayerSystem.RemotePlayer> m_kPlayers = new Dictionary<uint, SYSRemotePlayerSystem.RemotePlayer>();
    /// <summary>
    /// The three lists below are filled by UpdatePlayerInfo and read by UpdatePlayerUI and the
    /// coroutines; each dirty pass clears them first.
    /// </summary>
    private List<SYSRemotePlayerSystem.RemotePlayer> m_kRemovedPlayers = new List<SYSRemotePlayerSystem.RemotePlayer>();
    private List<SYSRemotePlayerSystem.RemotePlayer> m_kAddPlayers = new List<SYSRemotePlayerSystem.RemotePlayer>();
    private List<SYSRemotePlayerSystem.RemotePlayer> m_kUpdatePlayers = new List<SYSRemotePlayerSystem.RemotePlayer>();

    /// <summary>
    /// Spawned views keyed by player id; an id is present only after AddViewPlayer has loaded its
    /// prefab, and only until RemoveViewPlayer runs.
    /// </summary>
    private Dictionary<uint, RemoteCityPlayer> m_kCityPlayers = new Dictionary<uint, RemoteCityPlayer>();
    /// <summary>
    /// Starts at -1 so that the first Update syncs, unless the system itself reports -1.
    /// </summary>
    private int m_nDirtyFlag = -1;
    /// <summary>
    /// Read once when the component is created; Update broadcasts only when the value later
    /// differs.
    /// </summary>
    private bool bHolidayOpen = Singleton<SYSHoliday>.Instance().IsHolidayOpen();

    /// <summary>
    /// m_bAdding and m_bRemoving mark a running add or remove coroutine, so a later coroutine of
    /// the same kind waits; m_bTurnToAdd decides which side goes next while both run.
    /// </summary>
    private bool m_bAdding = false;
    private bool m_bRemoving = false;
    private bool m_bTurnToAdd = false;
    
    private void Awake()
    {
        // The NPCs and shadow materials set up here are released in OnDestroy; the listener lets
        // CityGiftBox's broadcast re-run NPC setup.
        CityHelper.InitialiseNpc();
        ImposterShadow.AllocShadowMaterials();
        MessageHelper.AddListener(MessageName.MN_Holiday_GiftInfoCity, new MessageHandler(RefreshNPC));
    }
    
    // Use this for initialization
	private void Start()
    {
        // Must come first, because it creates playerRoot, which the shadow block below uses.
        CitySceneLoaded();
        ResourceMgr.LoadUIResources("UI/UI_PlayerNameBar_Prefab");

        string strBGName = string.Empty;
        // Levels 4 and 2 play an external clip by full path at volume 1.0; every other level plays
        // a built-in clip at 0.5.
        if(Application.loadedLevel == 4)
        {
            strBGName = "Audio/City/cityBG/city02";
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_SCENE_BGM, strBGName, true, 1.0f, null);
        }
        else if(Application.loadedLevel == 2)
        {
            strBGName = "Audio/City/cityBG/city03";
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_SCENE_BGM, strBGName, true, 1.0f, null);
        }
        else
        {
            strBGName = "cityBG/city01";
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_SCENE_BGM, strBGName, true, 0.5f, null);
        }    
		
		// These statics are set before any remote view exists, so every avatar spawned later in
		// this scene uses them.
		CityPlayer.S_fShadowAngle = this.m_fShadowAngle;
		CityPlayer.S_fShadowXScale = this.m_fShadowXScale;
		CityPlayer.S_fShadowZScale = this.m_fShadowZScale;
		RemoteCityPlayer.S_fShadowAngle = this.m_fShadowAngle;
		RemoteCityPlayer.S_fShadowXScale = this.m_fShadowXScale;
		RemoteCityPlayer.S_fShadowZScale = this.m_fShadowZScale;
		
		if (Singleton<QualityManager>.Instance().GetQualityLevel() == QualityLevel.High)
		{
			s_bUseHighQualityShadows = true;
		}
		else
		{
			s_bUseHighQualityShadows = false;
		}
		
		if (s_bUseHighQualityShadows)
		{
			if (this.playerRoot.gameObject.GetComponent<PlanarShadows>()==null)
			{
				this.playerRoot.gameObject.AddComponent<PlanarShadows>();	
			}
			
			// A positive angle selects the first light direction, and zero or negative selects the
			// second; both use half-transparent black.
			if (m_fShadowAngle>0)
			{
				PlanarShadows.SetShadowParam(new Vector3(-0.12f,-0.2f,-0.15f),new Color(0,0,0,0.5f));
			}
			else
			{
				PlanarShadows.SetShadowParam(new Vector3(0.3f,-0.6f,-0.3f),new Color(0,0,0,0.5f));
			}
		}

        Game.Instance().GetShadowPool().m_eMtlType = ShadowPool.ShadowMaterial.SM_TEXTURE;

        MessageHelper.Broadcast<float>(MessageName.MN_LevelLoadedPercent, 1.0f);
    }

    private void RefreshNPC()
    {
        CityHelper.InitialiseNpc();
    }

    private void OnDestroy()
    {
        CityHelper.DeinitialiseNpc();
        ImposterShadow.ReleaseShadowMaterials();
        MessageHelper.RemoveListener(MessageName.MN_Holiday_GiftInfoCity, new MessageHandler(RefreshNPC));
    }
	
	// Update is called once per frame
	private void Update ()
    {
        // The diff runs only when the flag moves, so frames with no change skip it.
        if (Singleton<SYSRemotePlayerSystem>.Instance().GetDirtyFlag() != m_nDirtyFlag)
        {
            UpdatePlayerInfo();
            UpdatePlayerUI();
            m_nDirtyFlag = Singleton<SYSRemotePlayerSystem>.Instance().GetDirtyFlag();
        }

        if (bHolidayOpen != Singleton<SYSHoliday>.Instance().IsHolidayOpen())
        {
            bHolidayOpen = Singleton<SYSHoliday>.Instance().IsHolidayOpen();
            MessageHelper.Broadcast(MessageName.MN_Holiday_GiftInfo);
        }

        UpdateAudio();
	}
	
	public CityPlayer GetPlayer()
	{
		return m_kMyself;
	}

    /// <summary>
    /// Null input and ids that already have a view are skipped, so repeated adds never duplicate.
    /// Robots get a random avatar from 0 to 5 (the int Range excludes 6) and are labelled from it;
    /// other players use their own avatar, level and name. If there is no CSV row or the prefab
    /// fails to load, nothing is registered.
    /// </summary>
    private void AddViewPlayer(SYSRemotePlayerSystem.RemotePlayer kRemote)
    {
        if (kRemote == null)
        {
            return;
        }
        uint dwId = kRemote.playerid;
        if (m_kCityPlayers.ContainsKey(dwId))
        {
            return;
        }

        int avatarId = 0;
        if (kRemote.bRobot)
        {
            avatarId = UnityEngine.Random.Range(0, 6);
        }
        else
        {
            avatarId = kRemote.avatarid;
        }
         
        CSVCharList.Item item = CSVCharList.Instance().GetItem(avatarId);
        if(item != null)
        {
            string charName = item.strAvatarPrefab;
         
            GameObject playerObj = ResourceMgr.LoadResources(charName);
            if(playerObj == null)
            {
                return;
            }
 
            playerObj.transform.parent = this.playerRoot.transform;
            
            RemoteCityPlayer player = playerObj.AddComponent<RemoteCityPlayer>();
            m_kCityPlayers.Add(dwId, player);
            if (kRemote.bRobot)
            {
                m_kCityPlayers[dwId].SetPlayerInfo(avatarId);
            }
            else
            {
                m_kCityPlayers[dwId].SetPlayerInfo(kRemote.zhanLevel, kRemote.playername);  
            }
            
        }
    }

    /// <summary>
    /// Destroys the view's GameObject and drops its id; an id with no view is ignored.
    /// </summary>
    private void RemoveViewPlayer(SYSRemotePlayerSystem.RemotePlayer kRemote)
    {
        if (kRemote == null)
        {
            return;
        }
        uint dwId = kRemote.playerid;
        if (!m_kCityPlayers.ContainsKey(dwId))
        {
            return;
        }

        RemoteCityPlayer player;
        if (m_kCityPlayers.TryGetValue(dwId, out player))
        {
            UnityEngine.Object.Destroy(player.gameObject);
        }
        m_kCityPlayers.Remove(dwId);
    }

    /// <summary>
    /// Robots are skipped, so they stay where they spawned. Others move toward the position in
    /// m_kPlayers, which UpdatePlayerInfo refreshed just before, and get their label updated.
    /// </summary>
    private void UpdateViewPlayer(SYSRemotePlayerSystem.RemotePlayer kRemote)
    {
        if (kRemote == null || kRemote.bRobot)
        {
            return;
        }
        uint dwId = kRemote.playerid;
        if (!m_kPlayers.ContainsKey(dwId) || !m_kCityPlayers.ContainsKey(dwId))
        {
            return;
        }

        m_kCityPlayers[dwId].SetDestination(m_kPlayers[dwId].position, 0);
        m_kCityPlayers[dwId].SetPlayerInfo(m_kPlayers[dwId].zhanLevel, m_kPlayers[dwId].playername); 
    }

    /// <summary>
    /// Example: old ids {1,2}, new table {2,3}. Removed gets [1], added gets [3], m_kPlayers
    /// becomes {2,3}, and updates gets [2].
    /// </summary>
    private void UpdatePlayerInfo()
    {
        m_kRemovedPlayers.Clear();
        foreach (KeyValuePair<uint, SYSRemotePlayerSystem.RemotePlayer> kOldData in m_kPlayers)
        {
            if (!(Singleton<SYSRemotePlayerSystem>.Instance().GetPlayersInfo().ContainsKey(kOldData.Key)))
            {
                m_kRemovedPlayers.Add(kOldData.Value);
            }
        }

        m_kAddPlayers.Clear();
        foreach (KeyValuePair<uint, SYSRemotePlayerSystem.RemotePlayer> kNewData in Singleton<SYSRemotePlayerSystem>.Instance().GetPlayersInfo())
        {            
            if (!m_kPlayers.ContainsKey(kNewData.Key))
            {
                m_kAddPlayers.Add(kNewData.Value);
            }
        }

        m_kUpdatePlayers.Clear();
        // Rebuilt from the new table; each entry not just queued for adding goes to the update
        // list.
        m_kPlayers.Clear();
        foreach (KeyValuePair<uint, SYSRemotePlayerSystem.RemotePlayer> kNewData in Singleton<SYSRemotePlayerSystem>.Instance().GetPlayersInfo())
        {
            m_kPlayers.Add(kNewData.Key, kNewData.Value);
            if (!m_kAddPlayers.Contains(kNewData.Value))
            {
                m_kUpdatePlayers.Add(kNewData.Value);
            }
        }
    }

    private void UpdatePlayerUI()
    {
        // StartCoroutine runs each coroutine up to its first yield right here, so the first spawn
        // or removal can happen in this same frame.
        StartCoroutine(CoroutinueAddCityPlayer());
        StartCoroutine(CoroutinueRemoveCityPlayer());

        foreach (SYSRemotePlayerSystem.RemotePlayer kRemote in m_kUpdatePlayers)
        {
            UpdateViewPlayer(kRemote);
        }        
    }

    IEnumerator CoroutinueAddCityPlayer()
    {
        // Copied before waiting because m_kAddPlayers is cleared and refilled by the next dirty
        // pass while this coroutine is still yielding.
        List<SYSRemotePlayerSystem.RemotePlayer> kAddPlayers = new List<SYSRemotePlayerSystem.RemotePlayer>();
        foreach(SYSRemotePlayerSystem.RemotePlayer kRemote in m_kAddPlayers)
        {
            kAddPlayers.Add(kRemote);
        }

        // Waits for an earlier add coroutine to finish before claiming m_bAdding.
        while (m_bAdding)
        {
            yield return null;
        }

        m_bAdding = true;
        if (kAddPlayers.Count == 0) { m_bAdding = false; yield break; }

        if(kAddPlayers.Count > 0)
        {
            do
            {
                // Yields while a removal runs and it is not the add side's turn; clearing
                // m_bTurnToAdd then gives the next turn to removal, so with both active they
                // alternate one item per 0.1 s step.
                while (!m_bTurnToAdd && m_bRemoving)
                {
                    yield return new WaitForSeconds(0.1f);
                }

                m_bTurnToAdd = false;
                // Drops players that left m_kPlayers before being spawned; --i re-checks the
                // element that shifted into slot i.
                for(int i = 0; i < kAddPlayers.Count; ++i)
                {
                    if(!m_kPlayers.ContainsKey(kAddPlayers[i].playerid))
                    {
                        kAddPlayers.Remove(kAddPlayers[i]);
                        --i;
                    }
                }

                // One spawn per step: five queued adds with no removals take about 0.5 s.
                if(kAddPlayers.Count > 0)
                {
                    AddViewPlayer(kAddPlayers[0]);
                    kAddPlayers.Remove(kAddPlayers[0]);
                }
               
                yield return new WaitForSeconds(0.1f);
            }
            while (kAddPlayers.Count > 0);
        }

        m_bTurnToAdd = false;
        m_bAdding = false;
    }

    IEnumerator CoroutinueRemoveCityPlayer()
    {
        // Copied for the same reason as in the add coroutine.
        List<SYSRemotePlayerSystem.RemotePlayer> kRemovedPlayers = new List<SYSRemotePlayerSystem.RemotePlayer>();
        foreach(SYSRemotePlayerSystem.RemotePlayer kRemote in m_kRemovedPlayers)
        {
            kRemovedPlayers.Add(kRemote);
        }

        while (m_bRemoving)
        {
            yield return null;
        }

        m_bRemoving = true;
        if (kRemovedPlayers.Count == 0) { m_bRemoving = false; yield break; }

        if(kRemovedPlayers.Count > 0)
        {
            do
            {
                // Mirror of the add side: waits while an add runs and it is the add side's turn,
                // then sets m_bTurnToAdd to hand the next turn to adding.
                while (m_bTurnToAdd && m_bAdding)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                m_bTurnToAdd = true;
                // Drops entries that have no view, either never spawned or already removed.
                for(int i = 0; i < kRemovedPlayers.Count; ++i)
                {
                    if(!m_kCityPlayers.ContainsKey(kRemovedPlayers[i].playerid))
                    {
                        kRemovedPlayers.Remove(kRemovedPlayers[i]);
                        --i;
                    }
                }

                if(kRemovedPlayers.Count > 0)
                {
                    RemoveViewPlayer(kRemovedPlayers[0]);
                    kRemovedPlayers.Remove(kRemovedPlayers[0]);
                }
                

                yield return new WaitForSeconds(0.1f);
            }
            while (kRemovedPlayers.Count > 0);
        }

        m_bTurnToAdd = true;
        m_bRemoving = false;
    }
    
    /// <summary>
    /// Requires a CSVCharList row and a loadable prefab for the local avatar id; neither is
    /// null-checked here.
    /// </summary>
    private void CitySceneLoaded()
    {
		Debug.Log("city scene loaded");
		
		if (this.playerRoot == null)
		{
	        this.playerRoot = new GameObject("PlayerRoot");
	        playerRoot.transform.localPosition = Vector3.zero;
	        playerRoot.transform.localRotation = Quaternion.identity;
	        playerRoot.transform.localScale = Vector3.one;
		}
		
		int dwPlayerId = PlayerData.Instance().GetCharAvatarID();
        string charName = CSVCharList.Instance().GetItem(dwPlayerId).strAvatarPrefab;
		GameObject playerObj = ResourceMgr.LoadResources(charName);
        playerObj.transform.parent = playerRoot.transform;
		m_kMyself = playerObj.AddComponent<CityPlayer>();
		playerObj.AddComponent<CameraCtrl>();

        Singleton<GameGlobalData>.Instance().SetPlayerLocation(ELocationType.LT_CityScene, (int)Game.Instance().GetCurScene());
        // The first-login flag is cleared once the player has a nonzero zhanli level.
        if (SYSInfoSystem.Instance().bFirstLogin && SYSInfoSystem.Instance().GetZhanliLevel() != 0)
        {
            SYSInfoSystem.Instance().SetFirstLogin(false);
        }

        switchHolidayScene(Application.loadedLevel);
    }

    /// <summary>
    /// Skips inspector slots that were left empty.
    /// </summary>
    private void setObjectActive(GameObject go, bool value)
    {
        if (go != null)
        {
            go.SetActive(value);
        }
    }
    private void switchHolidayScene(int level)
    {
        // When the feature is not opened, the plain day look is shown and the method returns
        // before fog or lightmaps change.
        if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_HolidayScene, false))
        {
            setObjectActive(m_kHolidayObject, false);
            setObjectActive(m_kHolidayDayObject, true);
            setObjectActive(m_kHolidayNightObject, false);
            return;
        }

        // Only these three scenes have holiday data; other scenes keep their objects as placed.
        if (level != (int)CSVScene.enumScene.ZQ2 &&
            level != (int)CSVScene.enumScene.ZQ3 &&
            level != (int)CSVScene.enumScene.ZQ4)
        {
            return;
        }

        setObjectActive(m_kHolidayObject, true);

        DateTime nowTime = UT_TimeSystem.ServerTimeToDate();
        bool is_night = false;
        // Night runs from 18:00 through 06:59 server time: 06:30 counts as night, 07:00 as day.
        if (nowTime.Hour >= 18 || 
            nowTime.Hour <= 6)
        {
            is_night = true;
        }

        Color[] color_array = {
            new Color(  73 / 255.0f,  91 / 255.0f, 154 / 255.0f),
            new Color( 105 / 255.0f, 159 / 255.0f, 204 / 255.0f),
            new Color( 171 / 255.0f, 172 / 255.0f,  80 / 255.0f),
        };
        Color[] night_color_array = {
            new Color( 46 / 255.0f,  63 / 255.0f, 111 / 255.0f),
            new Color( 38 / 255.0f,  55 / 255.0f,  82 / 255.0f),
            new Color( 49 / 255.0f,  56 / 255.0f,  58 / 255.0f),
        };

        // Row idx of each table below belongs to the scene whose value is ZQ2 + idx; an index
        // outside 0 to 2 logs an error before fog or lightmaps change.
        int idx = level - (int)CSVScene.enumScene.ZQ2;
        if (idx < 0 || idx >= color_array.Length)
        {
            Debug.LogError("Fail to find level lightmap:" + level);
            return;
        }
        RenderSettings.fogColor = (!is_night) ?  color_array[idx] : night_color_array[idx];
        if (is_night)
        {
            setObjectActive(m_kHolidayDayObject, false);
            setObjectActive(m_kHolidayNightObject, true);
            if (level == (int)CSVScene.enumScene.ZQ4)
            {
                RenderSettings.skybox = null; // turn off night sky dome on ZQ4 at night mode
            }
        }
        else
        {
            setObjectActive(m_kHolidayDayObject, true);
            setObjectActive(m_kHolidayNightObject, false);
        }

        string[] day_lightmap_array = {
            "Lightmap/LightmapFar-Town_Day",
            "Lightmap/LightmapFar-Jingzhou_Day_snow",
            "Lightmap/LightmapFar-Junying_DayFar|Lightmap/LightmapFar-Junying_DayNear",
        };
        string[] night_lightmap_array = {
            "Lightmap/LightmapFar-Town_Night",
            "Lightmap/LightmapFar-Jingzhou_Day_snow_Night",
            "Lightmap/LightmapFar-Junying_NightFar|Lightmap/LightmapFar-Junying_NightNear",
        };

        string lightmap_name = (!is_night) ? day_lightmap_array[idx] : night_lightmap_array[idx];
        Debug.Log("Open holiday scene| is_night:" + is_night + " lightmap:" + lightmap_name);

        // An entry is either "far|near" or a single name that is used for both maps.
        string[] lightmap_item_array = lightmap_name.Split('|');
        if(lightmap_item_array.Length < 1)
        {
            return;   
        }
 
        Texture2D far_map = Resources.Load(lightmap_item_array[0]) as Texture2D;
        Texture2D near_map = (lightmap_item_array.Length > 1) ? Resources.Load(lightmap_item_array[1]) as Texture2D : Resources.Load(lightmap_item_array[0]) as Texture2D;
        // Both textures must load, otherwise the scene's lightmap stays as it is; only slot 0 is
        // replaced, and assigning the array back applies the change.
        if (far_map != null && near_map != null)
        {
            LightmapData[] lldata = LightmapSettings.lightmaps;
            lldata[0].lightmapFar = far_map;
            lldata[0].lightmapNear = near_map;
            LightmapSettings.lightmaps = lldata;
        }
    }

    private GameObject m_kObjCityAudio = null;
    /// <summary>
    /// Searches for "CityAudio" by name every frame until it is found. From the next frame on, it
    /// keeps that object active exactly when the web view is closed, calling SetActive only when
    /// the state is wrong.
    /// </summary>
    void UpdateAudio()
    {
        //play city audio with all UI except the web browser
        if(m_kObjCityAudio == null)
        {
            m_kObjCityAudio = GameObject.Find("CityAudio");
        }
        else
            if(m_kObjCityAudio.activeSelf == Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_WebView,true))
                m_kObjCityAudio.SetActive(!Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_WebView,true));
    }
}
