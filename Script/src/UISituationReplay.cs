/*
 * Replays a list of city ownership changes on a country map. SetData rewinds the map by undoing
 * every change, then paints that earlier state and queues the changes. A replay click sets a flag
 * that Update turns into a fresh SetData and a ShowSituation run. ShowSituation plays one change
 * per round: it fades the city's color, grows arrows from its attackers, and waits on two counters
 * until every color and arrow coroutine has ended before appending the report line. OnEnable shows
 * the current map with nothing queued; OnDisable clears the queue, flags and counters.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UISituationReplay : MonoBehaviour
{
/// <summary>
/// Size of the arrow pool built in Start; attacker arrows in a round take slots from index 0
/// upward.
/// </summary>
const int maxArrow = 10;
	public UICupCountryMapColorControl	m_kMapControl;
	public GameObject					m_kArrowItem;
	public GameObject					m_kReplay;
	public UILabel						m_kLabReport;
	public UILabel[]					m_kLabNationCount;
	public UILabel						m_kFactionServer1;
	public UILabel						m_kFactionServer2;
	public UILabel						m_kFactionServer3;
	public UILabel						m_kFactionServer4;
	public UILabel						m_kFactionServer5;
	public GameObject					m_kBtnFactionDetail;
	public UIPanel						m_kPanelServer;
	public UITexture					m_kMyFaction;
	public UITexture					m_kMyCharactor;
	public GameObject					m_kMyIcon;
	/// <summary>
	/// Map distance covered by an arrow at y-scale 1; ShowArrow divides the city distance by it, so
	/// cities 372 apart give a final y-scale of 2.
	/// </summary>
	public float						m_kArrowLength	= 186f;
	/// <summary>
	/// Seconds for one area color change: 60% waiting, 20% fading out, 20% fading in; ShowArrow
	/// grows its arrow over half of this.
	/// </summary>
	public float						m_kAreaTranTime = 2f;

    /// <summary>
    /// City ID to the faction the map shows at this moment of the replay; SetData fills it and
    /// ShowAreaColor updates it per change.
    /// </summary>
    Dictionary<int, int>                m_kAreas                = new Dictionary<int, int>();
    Dictionary<int, int>                m_kNationCount          = new Dictionary<int, int>();
    /// <summary>
    /// Changes still to be played, oldest first; ShowSituation takes them from the front.
    /// </summary>
    List<sanguoprotocol.CCPlaybackItem> m_kChanges              = new List<sanguoprotocol.CCPlaybackItem>();
    GameObject[]                        m_kArrows               = new GameObject[maxArrow];
    /// <summary>
    /// These are counters, not flags: each running ShowAreaColor or ShowArrow adds one at its start
    /// and removes one at its end, and ShowSituation waits for both to reach zero.
    /// </summary>
    int                                 m_bLockChangeArea       = 0;
    int                                 m_bLockShowArrow        = 0;
    bool                                m_bStartReplay          = false;
    /// <summary>
    /// True while ShowSituation runs; OnReplay refuses a second replay while it is set.
    /// </summary>
    bool                                m_bStartWatching        = false;
    int                                 m_nMyCityID             = 0;
    Vector3                             m_kLabReportPos         = Vector3.zero;
    /// <summary>
    /// Lets OnDisable skip its clean-up before Start has run, because the arrow pool does not exist
    /// until then.
    /// </summary>
    bool                                m_bInitialized          = false;

    void Start()
	{
        m_bInitialized = true;
        m_kLabReportPos = m_kLabReport.transform.localPosition;

		UIEventListener.Get(m_kReplay).onClick += OnReplay;
        UIEventListener.Get(m_kBtnFactionDetail).onClick += OnFactionDetail;

		int nAvatarID = PlayerData.Instance ().GetCharAvatarID ();
	    string strPicName = SYSInfoSystem.Instance ().GetHeadSprite (nAvatarID);
	    RenderUtility.LoadUITexture (m_kMyCharactor, "Players/" + strPicName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // OnEnable runs before Start, so m_nMyCityID is already set here and the icon is placed on
        // the first showing.
        if (m_nMyCityID != 0)
        {
            UITexture area = m_kMapControl.GetArea (m_nMyCityID);
            if (area != null)
            {
                m_kMyIcon.transform.localPosition = area.transform.parent.localPosition;
            }
        }

        // Arrows are cloned under the template's parent with its scale, then hidden; the template
        // itself is hidden so it is never drawn.
        for (int i = 0; i < maxArrow; i++)
        {
            GameObject go = NGUITools.AddChild (m_kArrowItem.transform.parent.gameObject, m_kArrowItem.gameObject);
            go.transform.localScale = m_kArrowItem.transform.localScale;
            m_kArrows[i] = go;
            m_kArrows[i].SetActive (false);
        }
        m_kArrowItem.SetActive(false);

		setFactionServer ();
	}

    void OnReturn()
	{
        this.gameObject.SetActive(false);
	}

    void OnClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// A missing change list or a replay still playing gives a notice; otherwise only the flag is
    /// set, and Update starts the replay on a later frame.
    /// </summary>
    void OnReplay(GameObject go)
    {
        if (Singleton <SYSCupCountrySystem>.Instance ().m_lSituationChanges == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice (ConstString.UI_Cupcountry_Zhanbao_NoNews);
            ShowBox();
            return;
        }

        if (m_bStartWatching)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice (ConstString.UI_Cupcountry_Zhanbao_Watching);
            ShowBox();
            return;
        }

        m_bStartReplay = true;
    }

    void OnFactionDetail(GameObject go)
    {
        m_kPanelServer.gameObject.SetActive (true);
    }

    void ShowBox()
    {
		StopCoroutine("ClickBox");
		StartCoroutine("ClickBox");
	}

    IEnumerator ClickBox()
    {
		yield return new WaitForSeconds(1f);
	}

    void Update()
    {
        // SetData runs right before playing, so each replay starts from the rewound map.
        if (m_bStartReplay && !m_bStartWatching)
        {
            m_bStartReplay = false;
            SetData (Singleton <SYSCupCountrySystem>.Instance ().m_lSituationChanges);

            StartCoroutine (ShowSituation ());
        }
    }

	/// <summary>
	/// The player's own-city icon is shown only when their faction holds at least one city.
	/// </summary>
	void OnEnable()
	{
        if (Singleton<SYSCupCountrySystem>.Instance().findMyFactionCitys().Count != 0)
        {
            m_nMyCityID = Singleton<SYSCupCountrySystem>.Instance().getMyselfCityID();
            m_kMyIcon.SetActive(true);
        }
        else
        {
            m_nMyCityID = 0;
            m_kMyIcon.SetActive(false);
        }
        m_kLabReport.text = string.Empty;
        m_kLabReport.gameObject.SetActive(true);
    	SetData(null);
        RefreshCount();

        ShowBox();
	}

	void OnDisable()
	{
        if (!m_bInitialized)
            return;
        m_kLabReport.gameObject.SetActive(false);
        for (int i = 0; i < m_kArrows.Length; i++)
        {
            m_kArrows[i].SetActive(false);
        }
        // Deactivating the object stops its coroutines before they can decrement the counters, so
        // the counters are zeroed here; otherwise they would stay above zero and block the next
        // replay.
        m_kChanges.Clear();
        m_bStartReplay = false;
        m_bStartWatching = false;
        m_bLockChangeArea = 0;
        m_bLockShowArrow = 0;
    }

    /// <summary>
    /// Records the new faction at once, then animates: waits 60% of m_kAreaTranTime, fades the area
    /// out, fades the new color in, and sets the exact color last. With 2 s that is 1.2 s, 0.4 s
    /// and 0.4 s. A city not on the map exits before the counter is touched; if either faction
    /// lacks a four-entry color, only the recorded faction changes.
    /// </summary>
    IEnumerator ShowAreaColor(int CityId, int faction)
    {
        if (!m_kAreas.ContainsKey(CityId))
            yield break;

        m_bLockChangeArea ++;

        int oldFaction = m_kAreas[CityId];
        m_kAreas[CityId] = faction;

        CSVCupCountryFaction.Item itemNew = CSVCupCountryFaction.Instance().GetItem (faction);
		CSVCupCountryFaction.Item itemOld = CSVCupCountryFaction.Instance().GetItem (oldFaction);
        if (itemNew != null && itemNew.nColor != null && itemNew.nColor.Length == 4
         && itemOld != null && itemOld.nColor != null && itemOld.nColor.Length == 4)
        {
            // Table colors are 0–255 per RGBA channel; dividing by 255 maps 255 to 1.0 and 128 to
            // about 0.5.
            Color newColor = new Color (itemNew.nColor[0] / 255f, itemNew.nColor[1] / 255f, itemNew.nColor[2] / 255f, itemNew.nColor[3] / 255f);
			Color oldColor = new Color (itemOld.nColor[0] / 255f, itemOld.nColor[1] / 255f, itemOld.nColor[2] / 255f, itemOld.nColor[3] / 255f);
            UITexture tex = m_kMapControl.GetArea (CityId);

            yield return new WaitForSeconds(m_kAreaTranTime * 0.6f);

            float timeBegin = Time.time;

			while (tex != null && (Time.time - timeBegin) < (m_kAreaTranTime * 0.2f))
			{
                Color alphaBlack = tex.color;
                // Squaring the remaining fraction gives a curve that slows near the end: halfway
                // through, alpha is 0.5 squared, which is 0.25.
                alphaBlack.a = 1.0f - (Time.time - timeBegin) / (m_kAreaTranTime * 0.2f);
                alphaBlack.a *= alphaBlack.a;
                tex.color = alphaBlack;
				yield return null;
			}

			timeBegin = Time.time;

            while (tex != null && (Time.time - timeBegin) < (m_kAreaTranTime * 0.2f))
            {
                Color alphaNew = newColor;
                alphaNew.a = (Time.time - timeBegin) / (m_kAreaTranTime * 0.2f);
                alphaNew.a *= alphaNew.a;
                tex.color = alphaNew;
                yield return null;
            }

            if (tex != null)
			    tex.color = newColor;
        }

        m_bLockChangeArea --;
    }

    /// <summary>
    /// Places the arrow on the source area, turns its local up axis toward the target, and
    /// stretches its y-scale from 0 toward distance divided by m_kArrowLength on a squared curve
    /// over half of m_kAreaTranTime. The arrow stays visible until the next round hides it.
    /// </summary>
    IEnumerator ShowArrow(GameObject pter, int fromCity, int toCity, int fromFaction)
    {
        m_bLockShowArrow ++;

        pter.SetActive (true);
		CSVCupCountryFaction.Item itemNew = CSVCupCountryFaction.Instance().GetItem (fromFaction);

        pter.transform.localScale = Vector3.one;
        UITexture from = m_kMapControl.GetArea (fromCity);
        UITexture to = m_kMapControl.GetArea (toCity);

        if (itemNew != null && from != null && to != null)
        {
            pter.transform.localPosition = from.transform.parent.localPosition;
            Vector3 forward = to.transform.parent.localPosition - from.transform.parent.localPosition;
            Quaternion qt = Quaternion.FromToRotation (Vector3.up, forward);
            pter.transform.localRotation = qt;

            float finalScale = forward.magnitude / m_kArrowLength;
            float timeBegin = Time.time;
            float percent = 0f;
            while (percent < 1f)
            {
                pter.transform.localScale = new Vector3 (1f, finalScale * percent * percent, 1f);
                percent = (Time.time - timeBegin)/ (m_kAreaTranTime * 0.5f);
                yield return null;
            }
            // The last loop frame can leave the scale short of full, so the final length is set
            // exactly here.
            pter.transform.localScale = new Vector3 (1f, finalScale, 1f);
        }

        m_bLockShowArrow -- ;
    }

    /// <summary>
    /// Each pass of the outer loop is one round. It hides all arrows, takes the front change, and
    /// starts that change's color and arrow coroutines. It then waits for both counters to reach
    /// zero, appends the report line and pauses 2 seconds.
    /// </summary>
    IEnumerator ShowSituation()
    {
        m_kLabReport.pivot = UIWidget.Pivot.TopLeft;
        m_kLabReport.transform.localPosition = m_kLabReportPos;
        m_kLabReport.text = string.Empty;

        m_bStartWatching = true;
        m_kMyIcon.SetActive (false);
        while (m_kChanges.Count > 0)
        {
            for (int i = 0; i < maxArrow; i++)
            {
                m_kArrows[i].gameObject.SetActive (false);
            }
            List<int> showCity = new List<int>();
            int nIndex = 0;
            string warMsg = string.Empty;
            // The inner loop runs at most once, so each round plays a single change.
            for (int i = 0; i < 1; i++)
            {
                if (m_kChanges.Count <= 0 || nIndex >= maxArrow)
                    break;
                sanguoprotocol.CCPlaybackItem sc = m_kChanges[0];
                // The first attacker city is checked together with the changed city.
                if (showCity.Contains (sc.cityId) || (sc.attackedMeCity != null && showCity.Contains (sc.attackedMeCity[0].attackerCity)))
                    break;
                

                m_kChanges.RemoveAt (0);
                showCity.Add (sc.cityId);
                if (sc.attackedMeCity != null)
                    showCity.Add (sc.attackedMeCity[0].attackerCity);


                warMsg += AddMessage (sc.cityToFaction, sc.cityId);
                RefreshCount ();

                // Once the report grows taller than 16 units, the label switches once to a
                // bottom-left pivot, raised by half its scale, so further text grows upward from
                // the bottom edge.
                if (m_kLabReport.relativeSize.y > 16f && m_kLabReport.pivot != UIWidget.Pivot.BottomLeft)
                {
                    m_kLabReport.transform.localPosition = m_kLabReportPos + new Vector3 (0f, m_kLabReport.transform.localScale.y / 2, 0f);
                    m_kLabReport.pivot = UIWidget.Pivot.BottomLeft;
                }
                StartCoroutine(ShowAreaColor(sc.cityId, sc.cityToFaction));
                if (sc.attackedMeCity != null)
                {
                    foreach (sanguoprotocol.CCPlayerbackAttacker attack in sc.attackedMeCity)
                    {
                        // An arrow takes the attacker city's current faction color; when a city is
                        // listed as its own attacker, the besieged faction's color is used.
                        int faction = m_kAreas[attack.attackerCity];
                        if (attack.attackerCity == sc.cityId)
                            faction = (int)ECCFaction.E_CC_FT_BESIEZED;
                        StartCoroutine(ShowArrow (m_kArrows[nIndex++], attack.attackerCity, sc.cityId, faction));
                    }
                }
                // Random pause of 0 to 1 second before waiting on the counters.
                yield return new WaitForSeconds (UnityEngine.Random.Range(0f, 1f));
            }
            while (m_bLockChangeArea != 0 || m_bLockShowArrow != 0)
            {
                yield return null;
            }
            // The round's report line appears only after its animations have finished.
            m_kLabReport.text += warMsg;
            yield return new WaitForSeconds(2f);
        }

        for (int i = 0; i < maxArrow; i++)
        {
            m_kArrows[i].gameObject.SetActive (false);
        }
        // The own-city icon, hidden during play, comes back if the player's faction still holds
        // any city.
        m_kMyIcon.SetActive (Singleton<SYSCupCountrySystem>.Instance().findMyFactionCitys().Count != 0);
        m_bStartWatching = false;
    }

    /// <summary>
    /// Factions without a four-entry color are left out of the result, so the map receives no color
    /// for their cities.
    /// </summary>
    Dictionary<int, Color> TranslateColor(Dictionary<int, int> citys)
    {
        Dictionary<int, Color> lRet = new Dictionary<int, Color>();
        foreach (var pair in citys)
        {
			CSVCupCountryFaction.Item itemNew = CSVCupCountryFaction.Instance().GetItem (pair.Value);
            if (itemNew != null && itemNew.nColor != null && itemNew.nColor.Length == 4)
            {
                Color faction = new Color (itemNew.nColor[0] / 255f, itemNew.nColor[1] / 255f, itemNew.nColor[2] / 255f, itemNew.nColor[3] / 255f);
                lRet.Add (pair.Key, faction);
            }
        }
        return lRet;
    }

	string AddMessage (int faction, int city)
	{
		// 检查阵营
		string strMsg = string.Empty;
		CSVCupCountryFaction.Item itemNew = CSVCupCountryFaction.Instance().GetItem (faction);
		if (itemNew == null)
			return string.Empty;

		CSVCupCountryCitys.Item cityNew = CSVCupCountryCitys.Instance().GetItem (city);
		if(cityNew == null)
			return string.Empty;

        // The faction name is wrapped in an NGUI color tag made from its RGB text color, for
        // example [FF8000]name[-].
        strMsg = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_Report, new object[] { cityNew.strName, "[" + getRgbaStr(itemNew.nTextColor, true) + "]" + itemNew.strName + "[-]" });

        return strMsg + "\n";
	}

    /// <summary>
    /// Counts cities per faction in m_kAreas and writes the counts to the labels in ascending
    /// faction ID order, skipping factions missing from the table. Labels past the last counted
    /// faction show 0. For example, areas {10:2, 11:2, 12:1} give labels "1", "2", then "0" for the
    /// rest.
    /// </summary>
    void RefreshCount()
    {
        m_kNationCount.Clear();
        List<int> keys = new List<int>();
        foreach (var pair in m_kAreas)
        {
            if (m_kNationCount.ContainsKey(pair.Value))
            {
                m_kNationCount[pair.Value] ++;
            }
            else
            {
                m_kNationCount.Add(pair.Value, 1);
                keys.Add(pair.Value);
            }
        }
        keys.Sort();

        int nIndex = 0;
        for (int i = 0; i < m_kLabNationCount.Length; i++ )
            m_kLabNationCount[i].text = "0";

        foreach (int key in keys)
        {
            if (nIndex >= m_kLabNationCount.Length)
                break;
            CSVCupCountryFaction.Item itemNew = CSVCupCountryFaction.Instance().GetItem (key);
            if(itemNew == null)
                continue;

            m_kLabNationCount[nIndex].text = m_kNationCount[key].ToString();

            nIndex++ ;
        }
    }

	/// <summary>
	/// Builds an uppercase hex string with two digits per channel: {255, 128, 0, 255} gives FF8000
	/// when rgb is set and FF8000FF otherwise. Arrays whose length is not 4 give an empty string.
	/// </summary>
	string getRgbaStr(int[] colorRGBA, bool rgb=false)
	{
		if (colorRGBA.Length != 4)
		{
			return string.Empty;
		}
		
		string rgba = string.Empty;
		int maxi = 4;
		if (rgb)
		{
			maxi = 3;
		}
		for (int i = 0; i < maxi; ++i)
		{
			string stemp = colorRGBA[i].ToString("X");
			if (stemp.Length < 2)
				rgba += "0" + stemp;
			else
				rgba += stemp;
		}
		return rgba;
	}

    /// <summary>
    /// Hides the own-faction icon when this server is not in the current season's list. Otherwise
    /// it loads the icon for the server's faction, or for the besieged faction when the player's
    /// faction is besieged, and fills the five legend labels from the faction table.
    /// </summary>
    void setFactionServer()
    {
        Dictionary<int, CSVCupCountryServers.Item> dict = Singleton <SYSCupCountrySystem>.Instance ().GetCurSeasonServersDict ();
        int myServerID = SYSServerSystem.Instance ().GetRealServerID ();
        if (!dict.ContainsKey (myServerID))
        {
            m_kMyFaction.gameObject.SetActive (false);
            return;
        }
        else
        {
            m_kMyFaction.gameObject.SetActive (true);
        }
        int groupid = dict[myServerID].nCupCountryGroupID;
        int myFaction = dict[myServerID].nFaction;
        if (Singleton <SYSCupCountrySystem>.Instance ().GetMyFactionState () == ECCMyFactionState.E_CC_MFS_BESZ)
        {
            myFaction = (int)ECCFaction.E_CC_FT_BESIEZED;
        }
        RenderUtility.LoadUITexture (m_kMyFaction, ResourcePaths.TexturePath.CUP_COUNTRY_FACTION_ICON + myFaction, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        CSVCupCountryFaction.Item item1 = CSVCupCountryFaction.Instance().GetItem ((int)ECCFaction.E_CC_FT_WEI);
        m_kFactionServer1.text = item1.strName;
        CSVCupCountryFaction.Item item2 = CSVCupCountryFaction.Instance().GetItem ((int)ECCFaction.E_CC_FT_SHU);
        m_kFactionServer2.text = item2.strName;
        CSVCupCountryFaction.Item item3 = CSVCupCountryFaction.Instance().GetItem ((int)ECCFaction.E_CC_FT_WU);
        m_kFactionServer3.text = item3.strName;
        CSVCupCountryFaction.Item item4 = CSVCupCountryFaction.Instance().GetItem ((int)ECCFaction.E_CC_FT_QUN);
        m_kFactionServer4.text = item4.strName;
        CSVCupCountryFaction.Item item5 = CSVCupCountryFaction.Instance().GetItem ((int)ECCFaction.E_CC_FT_BESIEZED);
        m_kFactionServer5.text = item5.strName;
    }

    /// <summary>
    /// Rewinds the map: each city starts with its current faction, then the changes are undone from
    /// last to first, each setting its city back to cityFromFaction. A city changed twice therefore
    /// ends with the faction from before its first change. Changes for cities not on the map are
    /// dropped. The kept list is built in reverse and flipped, so the queue keeps the original
    /// order.
    /// </summary>
    public void SetData(List<sanguoprotocol.CCPlaybackItem> changes)
    {
        m_kAreas.Clear();
        m_kLabReport.text = string.Empty;
        foreach (var pair in Singleton <SYSCupCountrySystem>.Instance ().getAllCitys ())
        {
            m_kAreas.Add (pair.Key, pair.Value.faction);
        }

        m_kChanges.Clear();
        if (changes != null)
        {
            for (int i = changes.Count - 1; i >= 0; i--)
            {
                sanguoprotocol.CCPlaybackItem change = changes[i];
                if (m_kAreas.ContainsKey (change.cityId))
                {
                    m_kChanges.Add (change);
                    m_kAreas[change.cityId] = change.cityFromFaction;
                }
            }
        }
        m_kChanges.Reverse();

        m_kMapControl.SetData (TranslateColor (m_kAreas));

        // Repeats Start's icon placement because SetData also runs after Start, on later enables
        // and replays.
        if (Singleton<SYSCupCountrySystem>.Instance().findMyFactionCitys().Count != 0)
        {
            m_nMyCityID = Singleton<SYSCupCountrySystem>.Instance().getMyselfCityID();
            UITexture area = m_kMapControl.GetArea (m_nMyCityID);
            if (area != null)
            {
                m_kMyIcon.transform.localPosition = area.transform.parent.localPosition;
            }
        }
    }
}
