/*
 * Shows one red-versus-blue pairing in a drag list and lets the user replay its battle.
 * RefreshData fills the two UIGuildWarriorInfo slots from the row's UIData and enables the fight
 * button only when both sides exist. It then requests troop info for players the interface has not
 * cached. Confirming the fight button downloads the battle record by its battle string,
 * deserializes it with protobuf and hands it to SYSBattleSystem for replay. Both requests post a
 * form to the same BattleRecordUrl.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using sanguoprotocol;

public class UIGuildWarriorPair : UIDragBaseItem
{
    /// <summary>
    /// Row data: red or blue is null for an empty side, and battle is the record ID sent to the
    /// server.
    /// </summary>
    public class UIData
    {
        public T_BuildingPlayerNode red;
        public T_BuildingPlayerNode blue;
        public uint battleid;
        public string battle;
        public uint winner_id;
    }

    public UIGuildWarriorInfo[] m_kWarriors;
    public GameObject m_kFight;

    void Start()
    {
        UIEventListener.Get(m_kFight).onClick += new UIEventListener.VoidDelegate(OnBtnFightClick);
    }

	void Update()
	{
	}

    void OnBtnFightClick(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_GuildWar_WatchRecord,
                                                new UIMessageBoxConfirm.OnConfirm(OnConfirm));
    }

    void OnConfirm()
    {
        StartCoroutine(GetBattleData());
    }


    IEnumerator GetBattleData()
    {
        // Ends quietly when the row has no UIData, the wait runs past one second, or the bytes do
        // not deserialize to BattleData.
        UIData data = Data as UIData;
        if (data == null)
        {
            yield break;
        }
        float time = Time.time;
        WWWForm form = new WWWForm();

        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Method), CSVUtility.GetPhpMethodName(EUrlMethodType.EUMT_GETBRECORD));
        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Battleid), data.battle);


        WWW www = new WWW(Singleton<SdkInterface>.Instance().Data.BattleRecordUrl, form);
        yield return www;
        while (!www.isDone)
        {
            if ((Time.time - time) > 1.0f)
            {
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
        System.IO.MemoryStream stream = new System.IO.MemoryStream(www.bytes);
        BattleData battledata = NetReciever.m_kSerializer.Deserialize(stream, null, typeof(BattleData)) as BattleData;
        if (battledata == null)
        {
            yield break;
        }
        
        // m_bFighting is set only after the replay has been started.
        Singleton<SYSBattleSystem>.Instance().WatchRecord(battledata);
        Singleton<SYSGuildAndGlobleInterface>.Instance().m_bFighting = true;
    }

	IEnumerator _getMemberInfo(List<int> playerids)
    {
        float time = Time.time;
        WWWForm form = new WWWForm();

		// Each ID is followed by a space, e.g. 12 and 34 become "12 34 ".
		string ids = string.Empty;
		foreach(int i in playerids) {
			ids += i.ToString() + " ";
		}
        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Method), CSVUtility.GetPhpMethodName(EUrlMethodType.EUMT_GETTROOPINFO));
        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Playerid), ids);
		// BT_Group inside a guild battle, BT_Global otherwise.
		int battleType = Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle == true ? (int)BattleType.BT_Group : (int)BattleType.BT_Global;
        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_BattleType), battleType);

        WWW www = new WWW(Singleton<SdkInterface>.Instance().Data.BattleRecordUrl, form);
        yield return www;
        while (!www.isDone)
        {
            if ((Time.time - time) > 1.0f)
            {
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }

        // Expects a JSON array of objects with playerid, zhanli, name and csvids; a reply that is
        // not an array does nothing, and entries that are not objects are skipped.
        ArrayList jsonArray = MiniJSON.jsonDecode(www.text) as ArrayList;
        if (jsonArray != null)
        {
            for (int i = 0; i < jsonArray.Count; i++)
            {
                Hashtable data = jsonArray[i] as Hashtable;
                if (data == null)
                {
                    continue;
                }
                int pid = System.Convert.ToInt32(data["playerid"]);
                int zhanli = System.Convert.ToInt32(data["zhanli"]);

                // Locally known warrior data wins: its m_iFighting replaces the server's zhanli.
                T_BattleWarriorData wd = Singleton<SYSGuildAndGlobleInterface>.Instance().GetWarriorData(pid);
                {
                    if (wd != null)
                    {
                        zhanli = wd.m_iFighting;
                    }
                }
                string name = data["name"].ToString();
                // csvids is a space-separated list of numbers, trimmed so leading or trailing
                // spaces add no empty tokens.
                string strcsvids = data["csvids"].ToString().Trim();
                List<int> csvids = new List<int>();
                foreach (string id in strcsvids.Split(' '))
                {
                    csvids.Add(System.Convert.ToInt32(id));
                }
                Singleton<SYSGuildAndGlobleInterface>.Instance().SetPlayer(pid, name, zhanli, csvids);
            }
        }
    }

	/// <summary>
	/// Repeats the fetch on enable, since _getPlayerData starts nothing while the object is
	/// inactive.
	/// </summary>
	void OnEnable()
	{
		_getPlayerData();
	}

	void _getPlayerData()
	{
		UIData data = (Data as UIData);
		if(data == null) {
			return ;
		}
		
		List<int> playerids = new List<int>();
		// Only players missing from the interface's cache are requested.
		if(data.red != null && Singleton<SYSGuildAndGlobleInterface>.Instance().GetPlayer((int)data.red.player_id) == null) {
			playerids.Add((int)data.red.player_id);
		}
		
		if(data.blue != null && Singleton<SYSGuildAndGlobleInterface>.Instance().GetPlayer((int)data.blue.player_id) == null) {
			playerids.Add((int)data.blue.player_id);
		}
		
		// Coroutines cannot start on an inactive GameObject, so the fetch waits for OnEnable in
		// that case.
		if(playerids.Count > 0 && this.gameObject.activeSelf) {
            StartCoroutine(_getMemberInfo(playerids));
        }
	}
	
    /// <summary>
    /// Slot 0 always shows red and slot 1 blue; a missing side hides its slot.
    /// </summary>
    protected override void RefreshData()
    {
		UIData data = (Data as UIData);
		if(data == null) {
			return ;
		}
		T_BuildingPlayerNode pnode = data.red;
        if (pnode != null)
        {
            m_kWarriors[0].SetData(true, pnode.player_id, pnode.server_id, pnode.avatar_id, pnode.player_name, pnode.guild_title, pnode.fighting, pnode.tired_layer, pnode.avatar_info);
            m_kWarriors[0].gameObject.SetActive(true);
        }
        else
        {
            m_kWarriors[0].gameObject.SetActive(false);
        }

        pnode = data.blue;
        if (pnode != null)
        {
            m_kWarriors[1].SetData(false, pnode.player_id,pnode.server_id, pnode.avatar_id, pnode.player_name, pnode.guild_title, pnode.fighting, pnode.tired_layer, pnode.avatar_info);
            m_kWarriors[1].gameObject.SetActive(true);
        }
        else
        {
            m_kWarriors[1].gameObject.SetActive(false);
        }

        if (data.red != null && data.blue != null)
        {
            m_kFight.SetActive(true);
        }
        else
        {
            m_kFight.SetActive(false);
        }

		_getPlayerData();

        base.RefreshData();
    }
}
