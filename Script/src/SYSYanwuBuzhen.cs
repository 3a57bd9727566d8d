/*
 * Manages buzhen data for this mode. It asks the troop system for the player's saved troop and
 * enters the buzhen scene once the reply arrives. It converts between protocol troop data and
 * five-slot TroopBuzhenInfo lists, saves layouts back to the server, and fetches and plays battle
 * replays. Requests and replies are paired through one stored callback, so OnReceiveBuzhenInfo
 * must follow a RequestBuzhenInfo. The opponent shown in the scene comes from the stored
 * pending-fight info, which falls back to a built-in default when nothing has set it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// One slot of a buzhen: the warrior's csv id, its relative position, skill priority and stats. The
/// one-argument constructor makes a slot holding only an id, and 0 is used for empty slots.
/// </summary>
public class TroopBuzhenInfo
{
	public TroopBuzhenInfo(int csvId)
	{
        this.CsvId = csvId;
    }
	public TroopBuzhenInfo(int csvId, int zhanFa, float posX, float posY, int skillPriority, float needMorale,
		int force, int intel, int troops,  int level, int miliType)
	{
		this.CsvId = csvId;
		this.Zhanfa = zhanFa;
		this.PosX = posX;
		this.PosY = posY;
        this.SkillPriority = skillPriority;
		this.NeedMorale = needMorale;

		this.ForceValue = force;
		this.IntelligenceValue = intel;
		this.TroopsValue = troops;

		this.Level = level;
		this.MiliType = miliType;
	}

	public int CsvId { get; private set; }

	public int Zhanfa { get; set; }
	public float PosX { get; set; }
	public float PosY { get; set; }
	public int SkillPriority { get; set; }

	public float NeedMorale { get; private set; }

	public int ForceValue { get; private set; }
	public int IntelligenceValue { get; private set; }
	public int TroopsValue { get; private set; }

	public int Level { get; private set; }
	public int MiliType { get; private set; }


	/// <summary>
	/// Every member is a value type, so this shallow MemberwiseClone gives a fully independent
	/// copy.
	/// </summary>
	public TroopBuzhenInfo Clone()
	{
		return this.MemberwiseClone() as TroopBuzhenInfo;
	}
}

/// <summary>
/// 分场比武 对方武将布阵信息
/// </summary>
public class YanwuPendingFightingInfo
{
    public YanwuPendingFightingInfo(List<int> csvIds, float time, string name, int zhanli)
	{
		EnemyTroopCsvIds = csvIds;
		PreparationTime = time;
        PlayerName = name;
        PlayerZhanLi = zhanli;
	}

	public List<int> EnemyTroopCsvIds { get; private set; }
	public float PreparationTime { get; private set; }
    public string PlayerName { get; private set; }
	public int PlayerZhanLi { get; private set; }

	public float BuzhenDuringTime
	{
		get
		{
			// This is the time left for placing troops. For example, a 15-second preparation
			// leaves 10 seconds.
			return this.PreparationTime - this.BuzhenWaitingTime;
		}
	}

	public float BuzhenWaitingTime
	{
		get
		{
			return 5;	// 略掉出场动画时间
		}
	}
}

public class SYSYanwuBuzhen : Singleton<SYSYanwuBuzhen>
{
    private List<TroopBuzhenInfo> m_kTroops;
	private YanwuPendingFightingInfo m_kPendingFightInfo;

	private System.Action ReceiveBuzhenInfoCallback;
	private System.Action<bool> ReceiveCheckSkillConfigCallback;

    #region Set/Get Data

    public bool m_bFirstEnterBuzhen { get; set; }

    private YanwuBuzhenMode m_eMode = YanwuBuzhenMode.PendingFighting;


    private int m_nGlobalTroopTechLevel = -1;
    public int GlobalTroopTechLevel
    {
        get 
        {
            // Computed lazily by scanning every item and keeping the iTech of the last positive
            // one in enumeration order; for example, values 0, 3 and 5 give 5. If none is
            // positive, the value stays -1 and the scan repeats on every read.
            if (m_nGlobalTroopTechLevel <= 0)
            {
                foreach(var skill in CSVKungfuWarriorStrength.Instance().m_kItems)
                {
                    if (skill.Value.iTech > 0)
                    {
                        m_nGlobalTroopTechLevel = skill.Value.iTech;
                    }
                }
            }
            
            return m_nGlobalTroopTechLevel; 
        }
    }
    #endregion

    #region Data
    /// <summary>
	/// 获取带兵的数据。
    /// </summary>
	public List<TroopBuzhenInfo> GetTroops()
    {
		// Returns clones so callers can edit slots without changing the stored troop. It needs
		// m_kTroops to be set, which in this class only GetLocalTroops does.
		var clone = new List<TroopBuzhenInfo>();
		for (var i = 0; i < this.m_kTroops.Count; i++)
		{
			clone.Add(this.m_kTroops[i].Clone());
		}
		return clone;
	}

	/// <summary>
	/// 获取本地配置的带兵数据。
	/// 用于本地测试，方便观察表现。
	/// </summary>
	public List<TroopBuzhenInfo> GetLocalTroops()
	{
        // The mode is switched first so that the table preload below reads local files.
        UabManager.UabMode = UabModeType.LocalFile;

        //加载列表
		CsvManager.PreloadAssets ();

        //因为战斗计算会用到列表，UABMode赋值后，先加载一遍列表数据
        //SYSBattleSystem.Init 里面最先添加了新的列表，所以加载列表前，需要调用下这个方法
        Singleton<SYSBattleSystem>.Instance().Init();

        this.m_kTroops = new List<TroopBuzhenInfo>();

		float needMorale = GetNeedMorale(45, 0);
		TroopBuzhenInfo card = new TroopBuzhenInfo(45, 0, 0.954545f, 0.92857f, 8, needMorale,
                111, 111, 111, 1, 1);

		needMorale = GetNeedMorale(445, 0);
		TroopBuzhenInfo follower = new TroopBuzhenInfo(445, 0, 0.0454545f, 0.9285714f, 0, needMorale,
			222, 222, 222, 2, 2);


		// Five slots in all: the first two are filled and the rest are empty (id 0), which is the
		// same count that Proto2TroopList pads to.
		this.m_kTroops.Add(card);
		this.m_kTroops.Add(follower);
		this.m_kTroops.Add(new TroopBuzhenInfo(0));
		this.m_kTroops.Add(new TroopBuzhenInfo(0));
		this.m_kTroops.Add(new TroopBuzhenInfo(0));

		List<int> list = new List<int>();
        list.Add(1);
        list.Add(45);
        list.Add(0);
        list.Add(3);
        list.Add(0);

		// A local test opponent with five enemy ids and a 10-second preparation, which leaves 5
		// seconds of buzhen time.
		this.m_kPendingFightInfo = new YanwuPendingFightingInfo(list, 10, "无双战神", 0);
        return this.GetTroops();
	}

	public YanwuPendingFightingInfo GetPendingFightInfo()
	{
		// Builds a default opponent lazily when none was set, so callers always receive a non-null
		// value.
		if (this.m_kPendingFightInfo == null)
		{
			var list = new System.Collections.Generic.List<int>();
			list.Add(1);
			list.Add(45);
			list.Add(0);
            list.Add(3);
            list.Add(0);
			this.m_kPendingFightInfo = new YanwuPendingFightingInfo(list, 15, "你忘设置用户名了", 0);
		}
		return this.m_kPendingFightInfo;
	}
	#endregion

	#region Open Buzhen Scene
	/// <summary>
	/// 打开布阵场景。
	/// </summary>
    public void OpenBuzhen(YanwuBuzhenMode mode)
	{
		// Stored before the request so that the reply callback and GetMode see the new mode.
		this.m_eMode = mode;
		this.RequestBuzhenInfo(() =>
		{
			Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_Kungfu, 0, true, false, true, 
                Singleton<SYSKungfuSystem>.Instance().GeCurTheme());
            // Only in this mode is the blue side's header filled, using the pending opponent. That
            // opponent falls back to the default if it was never set.
            if (m_eMode == YanwuBuzhenMode.PendingFighting)
            {
                var enemyIds = this.GetPendingFightInfo().EnemyTroopCsvIds;
                var name = this.GetPendingFightInfo().PlayerName;
                var zhanli = this.GetPendingFightInfo().PlayerZhanLi;
                Singleton<SYSBuzhen>.Instance().SetBuzhenDataHead(ESide.SIDE_Blue, name, enemyIds, zhanli);
            }
		});
	}
	/// <summary>
	/// 设置待战阵容
	/// </summary>
	public void SetYanwuPendingFightingInfo(List<int> csvIds, float time, string name, int zhanli)
	{
		this.m_kPendingFightInfo = new YanwuPendingFightingInfo(csvIds, time, name, zhanli);
	}

	/// <summary>
	/// 获取布阵模式。
	/// </summary>
	public YanwuBuzhenMode GetMode()
	{
		return this.m_eMode;
	}

    /// <summary>
    /// 请求观看战斗录像。
    /// </summary>
    public void DisplayBattle(string battleId)
    {
        // Empty ids are rejected before any network request is made.
        if (string.IsNullOrEmpty(battleId))
        {
            Debug.LogError("Battle ID is null. Please check it.");
            return;
        }
        
        Game.Instance().StartCoroutine(this.RequestDisplayBattle(battleId));       
    }

    /// <summary>
    /// 观看战斗录像。
    /// </summary>
    public void DisplayBattle(sanguoprotocol.BattleData battledata)
    {
		WatchRecordImmediately(battledata);
    }
	#endregion

	#region 网络接口
    /// <summary>
	/// 请求布阵信息。
    /// </summary>
	private void RequestBuzhenInfo(System.Action callback)
    {
		// TroopList2Proto sends the same battle type and troop theme index, so reads and saves
		// address the same troop.
		var battleType = 20;
		var troopIndexList = new List<int>();
		troopIndexList.Add(Singleton<SYSKungfuSystem>.Instance().GetTroopThemeIndex());
		// Only one callback is kept, so a second request made before the reply replaces the first.
		ReceiveBuzhenInfoCallback = callback;
		Singleton<SYSBuduiSystem>.Instance().OnReqLoadBattleTroop(battleType, troopIndexList);
    }

	public void OnReceiveBuzhenInfo(List<sanguoprotocol.TroopData> listTroopData)
	{
		// The troop list is not read here. This expects RequestBuzhenInfo to have stored a
		// callback first.
		ReceiveBuzhenInfoCallback();
	}

	/// <summary>
	/// 请求保存布阵信息。
	/// </summary>
	public void RequestSaveBuzhenInfo(List<TroopBuzhenInfo> troops)
	{
		sanguoprotocol.CSSetBattleTroop proto = TroopList2Proto(troops);
		Game.Instance().GetNetMsgSender().Send(proto, ProtocolType.CS_BATTLE_TROOPS_SET);
	}

	public void OnReceiveSaveBuzhenInfo(List<sanguoprotocol.TroopData> listTroopData)
	{
	}

	/// <summary>
	/// 检查玩家的布阵设置中是否设置了奥义技能。
	/// </summary>
	public void RequestCheckSkillConfig(System.Action<bool> callback)
	{
		// Reuses the buzhen request. When the reply arrives, it asks SYSBuzhen, not the static
		// method below, whether a skill is configured.
		ReceiveCheckSkillConfigCallback = callback;
		RequestBuzhenInfo (OnReceiveCheckSkillConfig);
	}

	private void OnReceiveCheckSkillConfig()
	{
		var configed = Singleton<SYSBuzhen>.Instance().IsAnySkillConfiged ();
		ReceiveCheckSkillConfigCallback (configed);
	}

	public static bool IsAnySkillConfiged(List<TroopBuzhenInfo> troops)
	{
		// Returns true when any slot has a nonzero skill priority; an empty list gives false.
		for (var i = 0; i < troops.Count; i++)
		{
			var info = troops[i];
			if (info.SkillPriority != 0)
			{
				return true;
			}
		}
		return false;
	}
	#endregion
	
	#region Converter Methods
    /// <summary>
    /// 获取当前武将的技能所需要的士气
    /// </summary>
    private static float GetNeedMorale(int csvId, int advLevel)
    {
        // Returns 0 when no skill exists for this warrior and advance level.
        var csvSkill = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(SYSBuduiSystem.SkillId(csvId, advLevel));
        if (csvSkill != null)
        {
            return csvSkill.fNeedMorale;
        }
        return 0f;
    }

	private static List<TroopBuzhenInfo> Proto2TroopList(List<sanguoprotocol.TroopData> listTroopData)
	{
		var ret = new List<TroopBuzhenInfo>();
		// Missing troop data yields an empty list. A troop that is present but has no warriors is
		// treated as broken and throws.
		if (listTroopData == null || listTroopData.Count < 1)
		{
			return ret;
		}
		
		// Only the first troop in the reply is read.
		var warriors = listTroopData[0].battleTroop.warriors;
		if (warriors == null || warriors.Count < 1)
		{
			throw new ArgumentException("return troop data is broken!");
		}
		foreach (var warrior in warriors)
		{
            var needMorale = GetNeedMorale(warrior.csvid, warrior.nAdvLevel);
            // Battle positions are negated before conversion, mirroring the negation in
            // TroopList2Proto.
            var pos = SYSBuduiSystem.BattlePos2RelativePos(-new Vector2(warrior.fStartPosX, warrior.fStartPosY));
            var info = new TroopBuzhenInfo(warrior.csvid, warrior.nZhanfa, pos.x, pos.y, 
                warrior.nSkillPriority, needMorale, warrior.nForce, warrior.nIntelligence, warrior.nTroops ,warrior.nLevel, warrior.nMiliType);
			ret.Add(info);
		}
		// Pads to five slots with empty entries; for example, two warriors get three empty slots.
		// More than five warriors are kept as they are.
		for (var i = ret.Count; i < 5; i++)
		{
			ret.Add(new TroopBuzhenInfo(0));
		}

		return ret;
	}

	private static sanguoprotocol.CSSetBattleTroop TroopList2Proto(List<TroopBuzhenInfo> troops)
	{
		var proto = new sanguoprotocol.CSSetBattleTroop();
		proto.battleType = 20;
		proto.troopWarrior = new List<sanguoprotocol.TroopWarrior>();
		proto.troopIndex = Singleton<SYSKungfuSystem>.Instance().GetTroopThemeIndex();
        
        for (var i = 0; i < troops.Count; i++)
        {
			var info = troops[i];
			// Empty slots are skipped, so the server receives only placed warriors.
			if (info.CsvId == SanguoDef.INVALID_CARD_GUID)
			{
				continue;
			}
			var trooperData = new sanguoprotocol.TroopWarrior();
			trooperData.nCsvId = info.CsvId;
            var pos = SYSBuduiSystem.RelativePos2BattlePos(new Vector2(info.PosX, info.PosY));
			// Converted back to battle coordinates and negated, so a round trip through
			// Proto2TroopList restores the relative position.
			trooperData.fStartPosX = -pos.x;
			trooperData.fStartPosY = -pos.y;
			trooperData.nSkillPriority = info.SkillPriority;
			trooperData.nZhanfa = info.Zhanfa;
			proto.troopWarrior.Add(trooperData);
		}
		return proto;
	}
	#endregion

	#region Replay
	/// <summary>
	/// 请求战报。
	/// </summary>
	private System.Collections.IEnumerator RequestDisplayBattle(string battleId)
    {
        //use WWW get http result
        var url = Singleton<SdkInterface>.Instance().Data.GBattleRecordUrl;
        var wwwForm = new WWWForm();
        wwwForm.AddField("m", "GETBRECORD");
        wwwForm.AddField("battleid", battleId);
        // Posts the battle id as a form together with the GETBRECORD value in field m.
        var www = new WWW(url, wwwForm);
        yield return www;
        // The loop body ends the coroutine on its first pass, so this acts as a single check for
        // an unfinished request or a network error.
        while (www.isDone == false || string.IsNullOrEmpty(www.error) == false)
        {
			Debug.LogError("Network Request Failed!");
            yield break;
        }

        using (var kSteam = new MemoryStream(www.bytes))
        {
		    var battledata = NetReciever.m_kSerializer.Deserialize(kSteam, null, typeof(sanguoprotocol.BattleData)) as sanguoprotocol.BattleData;
			// Waits one frame between decoding and starting playback.
			yield return null;
			WatchRecordImmediately(battledata);
        }
    }

	private void WatchRecordImmediately(sanguoprotocol.BattleData battledata)
	{
        if (battledata == null)
        {
            Debug.LogError("战斗数据为null，无法观看录像。请检查网络回复的战斗录像数据是否正确！");
            return;
        }
        // 战斗结算时需要这两个数据
        if (battledata.attack.tech == null || battledata.defence.tech == null)
        {
            Debug.LogError("战斗数据中科技设置为null，无法观看录像。请检查网络回复的战斗录像数据是否正确！");
            return;
        }
		
		if (String.IsNullOrEmpty(battledata.attack.pname) || String.IsNullOrEmpty(battledata.defence.pname))
		{
			Debug.LogWarning("战斗数据中玩家名字为null，无法显示玩家名字。请检查网络回复的战斗录像数据是否正确！");
		}
		
		Singleton<SYSBattleSystem>.Instance().WatchRecord(battledata, false, null, false);
	}
	#endregion
}

internal class m_kPanelTip
{
}
