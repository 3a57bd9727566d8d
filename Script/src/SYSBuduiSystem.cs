/*
 * Client-side singleton that keeps the player's troop layouts and equipment state in step with the
 * server, and answers queries about them for UI and battle setup. Normal troops are read from
 * PlayerData's DTI_Troops object, which Update polls through a dirty flag and mirrors into a
 * per-plan dictionary. TopTeam and Kungfu battles instead read the static m_kDicBattleTroop cache,
 * keyed by battle type and plan. Init must run first: it builds lookup lists from CSV tables and
 * registers the network handlers that fill the equipment, battle troop and defend-plan state.
 * OnReq* and SaveAndSend* methods build protocol messages, several after editing the local copy in
 * place, and replies update the caches and raise dirty counters or broadcasts that views poll or
 * listen to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Singleton supplies the shared instance, and the static helpers below reach instance state
/// through Singleton&lt;SYSBuduiSystem&gt;.Instance(), so their answers depend on that instance
/// having run Update and received plan messages.
/// </summary>
public class SYSBuduiSystem : Singleton<SYSBuduiSystem>
{
	/// <summary>
	/// Several methods below loop over a literal 5 instead of these constants, so changing the
	/// troop slot count means updating those loops as well.
	/// </summary>
	public const int ms_troopcount = 5;
	public const int Max_TroopPlan_Count = 5;
	public const int Max_ExTroopPlan_Count = 5;
	public const int MaxEquipmentCountInBuZhen = 20;
	private const int m_nMaxTroopCountInTopTeam = 5;
	/// <summary>
	/// Latest DTI_Troops object fetched by Update. It stands for the plan in use: GetTroopData
	/// returns it for that plan instead of the dictionary entry. It stays null until Update has
	/// seen a dirty-flag change.
	/// </summary>
	private sanguoprotocol.SCDataTroops m_kTroopData;
	/// <summary>
	/// Last DTI_Troops dirty flag seen by Update; starting at -1 means the first Update fetches the
	/// data unless the store's flag is also -1.
	/// </summary>
	private int m_nTroopDirty = -1;
	/// <summary>
	/// Change counter returned by GetDirty; bumped on each troop or plan refresh, so views can
	/// compare it with the value they last drew.
	/// </summary>
	private int m_nDirty = -1;
	/// <summary>
	/// Plan index the server last reported as in use; -1 until OnSCPlanTroop has run.
	/// </summary>
	private int m_nUsingPlan = -1;
	/// <summary>
	/// Troop data per plan index, filled from plan messages; Update overwrites the entry for the
	/// plan in use with the live DTI_Troops object.
	/// </summary>
	private Dictionary<int, sanguoprotocol.SCDataTroops> m_kPlanTroopData = new Dictionary<int, sanguoprotocol.SCDataTroops>();
	/// <summary>
	/// Ids of CSVZhanliLevel rows at which nTroopLimit first rises, built once by Init and read by
	/// GetLimitZhanli.
	/// </summary>
	private List<int> m_kListTroopLimitZhanli = new List<int>();
	/// <summary>
	/// Last equipment asset message; once a message has arrived, AssetData is never left null.
	/// </summary>
	private sanguoprotocol.EquipmentAsset m_kEquipmentAsset;
	private List<int> m_kEquipmentBaseTypeList = new List<int>();
	private List<int> m_kNewEquipmentList = new List<int>();
	/// <summary>
	/// Deploy layout from the last SC_Equipment_Deploy_Info message, returned for battles that are
	/// not special; null before the first one arrives.
	/// </summary>
	private sanguoprotocol.EquipmentDeployAsset m_kEquipmentDeployAsset;
	private List<Vector3[]> m_kTmpEquipmentPosList = new List<Vector3[]>();
	private Dictionary<int, Vector3[]> m_kEquipmentPosList = new Dictionary<int, Vector3[]>();
	/// <summary>
	/// Counter bumped each time SetBattleTroopData stores a non-null reply list;
	/// GetTopTeamTroopDirty exposes it.
	/// </summary>
	private int m_nBattleTroopDirty = -1;
	/// <summary>
	/// Defend plan entries keyed by battle type, created lazily on the first defend-plan reply by
	/// InitDicDefendPlanData.
	/// </summary>
	private Dictionary<int, DefendTroopInfo> m_kDicDefendPlanData = new Dictionary<int, DefendTroopInfo>();
	/// <summary>
	/// This flag and the battle type below are only set and read through their accessors; nothing
	/// else in this class acts on them.
	/// </summary>
	private bool m_bDefendPlanChanging;
	private int m_bCurChangeDefendBatteType = -1;
	/// <summary>
	/// Static dirty flag used only by updateOssLog to notice DTI_Troops changes.
	/// </summary>
	private static int m_nBuduiDirtyflag = 0;
	/// <summary>
	/// Static cache of server troop data for special battles, keyed by GetTroopKey(battle type,
	/// plan). Entries are converted to client form by AdjustEquipmentData when stored.
	/// </summary>
	private static Dictionary<int, sanguoprotocol.TroopData> m_kDicBattleTroop = new Dictionary<int, sanguoprotocol.TroopData>();
	/// <summary>
	/// Builds the CSV-derived lists, then registers a handler for each server message this class
	/// consumes. Those handlers are the only writers of the equipment, battle troop and defend-plan
	/// state.
	/// </summary>
	public void Init()
	{
		this.InitTroopLimitZhanli();
		this.InitEquipmentBaseType();
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_Equipment_Asset, new MessageDispatcher.GameMsgFunc(this.OnRecEquipmentAsset));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_Equipment_Deploy_Info, new MessageDispatcher.GameMsgFunc(this.OnRecEquipmentDeployAsset));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_Equipment_Level_Up, new MessageDispatcher.GameMsgFunc(this.OnRecEquipmentOpenResult));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_Equipment_Attribute_Level_Up, new MessageDispatcher.GameMsgFunc(this.OnRecUpgradeEquipment));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BATTLE_TROOPS_LOAD, new MessageDispatcher.GameMsgFunc(this.OnRecLoadBattleTroop));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BATTLE_TROOPS_CHANGE_ORDER, new MessageDispatcher.GameMsgFunc(this.OnRecChangeOrderBattleTroop));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BATTLE_TROOPS_COPY, new MessageDispatcher.GameMsgFunc(this.OnRecCopyBattleTroop));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BATTLE_TROOPS_SET, new MessageDispatcher.GameMsgFunc(this.OnRecSetBattleTroop));
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SYSTEM_USING_PLAN, new MessageDispatcher.GameMsgFunc(this.OnRecSystemDefendPlan));
	}
	/// <summary>
	/// Polling step. When the store's DTI_Troops dirty flag differs from the last one seen, it
	/// bumps m_nDirty, refetches the object and mirrors it into the entry of the plan in use. It
	/// compares for inequality, so any change to the flag, not only an increase, triggers a
	/// refresh.
	/// </summary>
	public void Update()
	{
		if (this.m_nTroopDirty != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops))
		{
			this.m_nDirty++;
			this.m_nTroopDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
			this.m_kTroopData = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
			this.UpdatePlanTroopData();
		}
	}
	/// <summary>
	/// Only overwrites an existing entry. If the plan in use has not yet arrived through
	/// OnSCPlanTroop, the dictionary is left alone.
	/// </summary>
	private void UpdatePlanTroopData()
	{
		if (this.m_kPlanTroopData.ContainsKey(this.m_nUsingPlan))
		{
			this.m_kPlanTroopData[this.m_nUsingPlan] = this.m_kTroopData;
		}
	}
	public int GetDirty()
	{
		return this.m_nDirty;
	}
	public int GetUsingPlan()
	{
		return this.m_nUsingPlan;
	}
	/// <summary>
	/// Handles plan data stored under DTI_PlanBudui. It records the server's usingplan, then stores
	/// or replaces the data under its own planindex, which need not equal usingplan, and broadcasts
	/// MN_ChangeTroopPlan. A null object returns early without touching the dirty counter.
	/// </summary>
	public void OnSCPlanTroop()
	{
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_PlanBudui);
		if (dataObject == null)
		{
			return;
		}
		this.m_nDirty++;
		this.m_nUsingPlan = dataObject.usingplan;
		if (this.m_kPlanTroopData.ContainsKey(dataObject.planindex))
		{
			this.m_kPlanTroopData[dataObject.planindex] = dataObject;
		}
		else
		{
			this.m_kPlanTroopData.Add(dataObject.planindex, dataObject);
		}
		MessageHelper.Broadcast(MessageName.MN_ChangeTroopPlan);
	}
	/// <summary>
	/// Returns null for an unknown plan or an index outside 0 to GetIndexLimitValue(0)-1. The bound
	/// comes from PlayerData, not from the list, so the plan's troops list is expected to be at
	/// least that long.
	/// </summary>
	public sanguoprotocol.SCDataTroops.OneTroop GetPlanTroop(int plan, int index)
	{
		if (!this.m_kPlanTroopData.ContainsKey(plan))
		{
			return null;
		}
		if (index < 0 || index >= PlayerData.Instance().GetIndexLimitValue(0))
		{
			return null;
		}
		return this.m_kPlanTroopData[plan].troops[index];
	}
	/// <summary>
	/// For the plan in use, returns the live DTI_Troops object cached by Update, so callers see
	/// local edits made through PlayerData. Other plans come from the dictionary, and unknown plans
	/// give null.
	/// </summary>
	public sanguoprotocol.SCDataTroops GetTroopData(int plan)
	{
		if (plan == this.m_nUsingPlan)
		{
			return this.m_kTroopData;
		}
		if (this.m_kPlanTroopData.ContainsKey(plan))
		{
			return this.m_kPlanTroopData[plan];
		}
		return null;
	}
	/// <summary>
	/// Returns the dictionary itself, so callers that edit it change this system's state.
	/// </summary>
	public Dictionary<int, sanguoprotocol.SCDataTroops> GetPlanTroops()
	{
		return this.m_kPlanTroopData;
	}
	public int GetCurPlanTroopsCount()
	{
		return this.m_kPlanTroopData.Count;
	}
	/// <summary>
	/// Only advances the static flag to the store's current DTI_Troops flag. If the data object is
	/// null, the flag is left as it was, so the next call checks again.
	/// </summary>
	public static void updateOssLog()
	{
		if (SYSBuduiSystem.m_nBuduiDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops))
		{
			sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
			if (dataObject == null)
			{
				return;
			}
			SYSBuduiSystem.m_nBuduiDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
		}
	}
	/// <summary>
	/// Fills arrPassiveSkills with the card's passive skill ids, merged with those granted by the
	/// magic weapon of the troop the card commands. The list is cleared first, so after a false
	/// return it may be empty or hold only the card's own skills. Returns false when the card, its
	/// CSVCard row, or a referenced weapon cannot be found.
	/// </summary>
	public static bool GetCardAttrs(int iCardID, List<int> arrPassiveSkills)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(iCardID);
		arrPassiveSkills.Clear();
		if (card == null)
		{
			return false;
		}
		CSVCard.Item confData = CSVCard.Instance().GetItem(card.GetCsvId());
		if (confData == null)
		{
			return false;
		}
		// Finds the first troop in DTI_Troops commanded by this card; its magicweaponguid, 0 when
		// there is none, decides whether weapon skills are merged.
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		int i = 0;
		int num = 0;
		while (i < troops.Count)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[i];
			if (oneTroop.commandercardguid == iCardID)
			{
				num = oneTroop.magicweaponguid;
				break;
			}
			i++;
		}
		// Only positive ids from the three configured slots are kept, so 0 or below marks an empty
		// slot.
		if (confData.nPassiveSkill1 > 0)
		{
			arrPassiveSkills.Add(confData.nPassiveSkill1);
		}
		if (confData.nPassiveSkill2 > 0)
		{
			arrPassiveSkills.Add(confData.nPassiveSkill2);
		}
		if (confData.nPassiveSkill3 > 0)
		{
			arrPassiveSkills.Add(confData.nPassiveSkill3);
		}
		if (num != 0)
		{
			MagicWeapon magicWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(num);
			if (magicWeapon == null)
			{
				return false;
			}
			// Maps each skill type to a level, starting from the card's own skills; if two of the
			// card's skills share a type, the later one's level is kept.
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			for (int j = 0; j < arrPassiveSkills.Count; j++)
			{
				CSVPassiveSkill.Item item = CSVPassiveSkill.Instance().GetItem(arrPassiveSkills[j]);
				if (item != null)
				{
					dictionary[item.nType] = item.nLevel;
				}
			}
			int[] array;
			// CalcWeaponAttrLev yields one level per attribute slot, indexed the same way as
			// GetUltraAttr(k).
			Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(magicWeapon, out array);
			int k = 0;
			// For each valid ultra attribute, keeps the higher of the card's level and the
			// weapon's level for that type. Example: the card has type 7 at level 2 and weapon
			// slot k gives type 7 at level 3, so the map ends with 7 -> 3.
			while (k < MagicWeapon.MW_ATTR_MAX)
			{
				if (magicWeapon.GetUltraAttr(k) != MagicWeapon.MW_INVALID_ATTR_TYPE)
				{
					if (dictionary.ContainsKey(magicWeapon.GetUltraAttr(k)))
					{
						if (dictionary[magicWeapon.GetUltraAttr(k)] < array[k])
						{
							dictionary[magicWeapon.GetUltraAttr(k)] = array[k];
						}
					}
					else
					{
						dictionary.Add(magicWeapon.GetUltraAttr(k), array[k]);
					}
				}
				k++;
			}
			float num2 = 0f;
			int num3 = 0;
			int num4 = 0;
			// A matching card and weapon formula can add num4 levels to skill type num3, but only
			// when that type is already in the map; a negative or absent type gets nothing.
			if (Singleton<SYSMagicWeapon>.Instance().GetAddAttrsWithOutEnhance(card.GetCsvId(), magicWeapon.FormulaID, out num2, out num3, out num4) && num3 >= 0 && dictionary.ContainsKey(num3))
			{
				dictionary[num3] = dictionary[num3] + num4;
			}
			// Turns each type and level pair back into a skill row; only rows with nPassive == 1
			// and a type other than ES_Yiji are merged into the list.
			foreach (int current in dictionary.Keys)
			{
				CSVPassiveSkill.Item skill = Singleton<SYSMagicWeapon>.Instance().GetSkill(current, dictionary[current]);
				if (skill != null && skill.nPassive == 1 && skill.nType != (int)EPassiveSkill.ES_Yiji)
				{
					bool flag = false;
					// A skill of the same type already in the list is replaced in place when its
					// level differs; when no entry of that type is found, the weapon's skill is
					// appended.
					for (int l = 0; l < arrPassiveSkills.Count; l++)
					{
						CSVPassiveSkill.Item item2 = CSVPassiveSkill.Instance().GetItem(arrPassiveSkills[l]);
						if (item2 == null)
						{
							break;
						}
						if (item2.nType == skill.nType)
						{
							flag = true;
							if (item2.nLevel != skill.nLevel)
							{
								arrPassiveSkills[l] = skill.id;
							}
						}
					}
					if (!flag)
					{
						arrPassiveSkills.Add(skill.id);
					}
				}
			}
		}
		return true;
	}
	/// <summary>
	/// Writes the first five positions into the local DTI_Troops troops, then sends the same
	/// positions, each with its troop's current zhanfa, in one CS_TROOPS_BUZHEN_INFO message.
	/// arrPos and the troops list must each hold at least five entries, or the indexing throws.
	/// </summary>
	public static void SaveAndSend_TroopsBuzhenInfo(Vector2[] arrPos)
	{
		sanguoprotocol.CSTroopsBuzhenInfo cSTroopsBuzhenInfo = new sanguoprotocol.CSTroopsBuzhenInfo();
		cSTroopsBuzhenInfo.prototype = (int)ProtocolType.CS_TROOPS_BUZHEN_INFO;
		cSTroopsBuzhenInfo.positions = new List<sanguoprotocol.CSTroopsBuzhenInfo.vector2>();
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		for (int i = 0; i < 5; i++)
		{
			dataObject.troops[i].fx = arrPos[i].x;
			dataObject.troops[i].fy = arrPos[i].y;
			sanguoprotocol.CSTroopsBuzhenInfo.vector2 vector = new sanguoprotocol.CSTroopsBuzhenInfo.vector2();
			vector.fx = arrPos[i].x;
			vector.fy = arrPos[i].y;
			vector.zhanfa = dataObject.troops[i].zhanfa;
			cSTroopsBuzhenInfo.positions.Add(vector);
		}
		Game.Instance().GetNetMsgSender().Send(cSTroopsBuzhenInfo, ProtocolType.CS_TROOPS_BUZHEN_INFO);
	}
	/// <summary>
	/// Skips the send when the slot already holds nNewRoleIndex, so repeating a call with the same
	/// card causes no network traffic.
	/// </summary>
	public static void SaveAndSend_TroopsRoleChanged(int nTroopsIndex, ETroopRoles eRole, int nNewRoleIndex)
	{
		if (!SYSBuduiSystem.isTroopsRoleChanged(nTroopsIndex, eRole, nNewRoleIndex))
		{
			return;
		}
		SYSBuduiSystem.saveAndSendTroopsRoleChanged(nTroopsIndex, eRole, nNewRoleIndex);
	}
	/// <summary>
	/// Searches the first five troops for one whose xianfeng, junshi, fujiang or shinv slot holds
	/// nRetinueGuid and returns that troop's commander. When nothing matches, the out value stays
	/// SYSCardSystem.INVALID_GUID and the method returns false.
	/// </summary>
	public static bool FindCommanderBtRetinue(int nRetinueGuid, ref int nCommanderGuid)
	{
		nCommanderGuid = SYSCardSystem.INVALID_GUID;
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		for (int i = 0; i < 5; i++)
		{
			if (dataObject.troops[i].xianfengcardguid == nRetinueGuid || dataObject.troops[i].junshicardguid == nRetinueGuid || dataObject.troops[i].fujiangcardguid == nRetinueGuid || dataObject.troops[i].shinvcardguid == nRetinueGuid)
			{
				nCommanderGuid = dataObject.troops[i].commandercardguid;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Updates the local slot before sending, so views read the new card at once. The role picks
	/// the field: TR_Chief commander, TR_Forward xianfeng, TR_Counsellor junshi, TR_Maid shinv,
	/// TR_Assistant fujiang.
	/// </summary>
	private static void saveAndSendTroopsRoleChanged(int nTroopsIndex, ETroopRoles eRole, int nNewRoleIndex)
	{
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		if (eRole == ETroopRoles.TR_Chief)
		{
			dataObject.troops[nTroopsIndex].commandercardguid = nNewRoleIndex;
		}
		else if (eRole == ETroopRoles.TR_Forward)
		{
			dataObject.troops[nTroopsIndex].xianfengcardguid = nNewRoleIndex;
		}
		else if (eRole == ETroopRoles.TR_Counsellor)
		{
			dataObject.troops[nTroopsIndex].junshicardguid = nNewRoleIndex;
		}
		else if (eRole == ETroopRoles.TR_Maid)
		{
			dataObject.troops[nTroopsIndex].shinvcardguid = nNewRoleIndex;
		}
		else if (eRole == ETroopRoles.TR_Assistant)
		{
			dataObject.troops[nTroopsIndex].fujiangcardguid = nNewRoleIndex;
		}
		sanguoprotocol.CSTroopsRoleChanged cSTroopsRoleChanged = new sanguoprotocol.CSTroopsRoleChanged();
		cSTroopsRoleChanged.prototype = (int)ProtocolType.CS_TROOPS_ROLE_CHANGED;
		cSTroopsRoleChanged.troopindex = nTroopsIndex;
		cSTroopsRoleChanged.roletype = (int)eRole;
		cSTroopsRoleChanged.newroleindex = nNewRoleIndex;
		Game.Instance().GetNetMsgSender().Send(cSTroopsRoleChanged, ProtocolType.CS_TROOPS_ROLE_CHANGED);
		// Registers a screen wait on SYSMsgWaitSystem keyed to the SC_TROOPS reply.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TROOPS, 0.1f, 5f);
	}
	/// <summary>
	/// Compares against the same field saveAndSendTroopsRoleChanged would write. An unrecognised
	/// role returns false, which means nothing is sent.
	/// </summary>
	private static bool isTroopsRoleChanged(int nTroopsIndex, ETroopRoles eRole, int nNewRoleIndex)
	{
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		if (eRole == ETroopRoles.TR_Chief)
		{
			return !(dataObject.troops[nTroopsIndex].commandercardguid == nNewRoleIndex);
		}
		if (eRole == ETroopRoles.TR_Forward)
		{
			return !(dataObject.troops[nTroopsIndex].xianfengcardguid == nNewRoleIndex);
		}
		if (eRole == ETroopRoles.TR_Counsellor)
		{
			return !(dataObject.troops[nTroopsIndex].junshicardguid == nNewRoleIndex);
		}
		if (eRole == ETroopRoles.TR_Maid)
		{
			return !(dataObject.troops[nTroopsIndex].shinvcardguid == nNewRoleIndex);
		}
		if (eRole == ETroopRoles.TR_Assistant)
		{
			return !(dataObject.troops[nTroopsIndex].fujiangcardguid == nNewRoleIndex);
		}
		return false;
	}
	/// <summary>
	/// True when nCommanderGuid commands any troop of the plan in use. Null troop entries are
	/// skipped, and missing plan data gives false.
	/// </summary>
	public static bool IsWarrior(int nCommanderGuid)
	{
		int usingPlan = Singleton<SYSBuduiSystem>.Instance().GetUsingPlan();
		sanguoprotocol.SCDataTroops troopData = Singleton<SYSBuduiSystem>.Instance().GetTroopData(usingPlan);
		if (troopData == null)
		{
			return false;
		}
		for (int i = 0; i < troopData.troops.Count; i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troopData.troops[i];
			if (oneTroop != null && nCommanderGuid == oneTroop.commandercardguid)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Base ability from SYSCardSystem plus the retinue and coop bonuses, which are only added for
	/// a card that commands a troop in the plan in use. An unknown card returns 0 before
	/// GetCardAbility is called.
	/// </summary>
	public static int GetWarriorAbility(int nGuid, ECardAbility eAbility)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		if (card == null)
		{
			return 0;
		}
		int ability = 0;
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, null, eAbility, out ability, null, 0);
		int num = 0;
		int num2 = 0;
		if (SYSBuduiSystem.IsWarrior(nGuid))
		{
			num = SYSBuduiSystem.RetinueBonus(nGuid, eAbility);
			num2 = SYSBuduiSystem.CoopBonus(nGuid, eAbility);
		}
		return ability + num + num2;
	}
	/// <summary>
	/// Bonus a commander gets from the retinue card in the slot tied to the ability: CA_Wuli uses
	/// xianfeng, CA_Zhili junshi and CA_Bingli fujiang. CA_Zhanli recurses over those three and
	/// doubles the sum, e.g. bonuses 10, 20 and 30 give (10+20+30)*2 = 120. Other abilities and
	/// empty slots give 0.
	/// </summary>
	public static int RetinueBonus(int nGuid, ECardAbility eCardAbility)
	{
		if (!SYSBuduiSystem.IsWarrior(nGuid))
		{
			return 0;
		}
		if (eCardAbility == ECardAbility.CA_Zhanli)
		{
			int num = SYSBuduiSystem.RetinueBonus(nGuid, ECardAbility.CA_Wuli);
			int num2 = SYSBuduiSystem.RetinueBonus(nGuid, ECardAbility.CA_Zhili);
			int num3 = SYSBuduiSystem.RetinueBonus(nGuid, ECardAbility.CA_Bingli);
			return (num + num2 + num3) * 2;
		}
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = SYSBuduiSystem.GetOneTroop(nGuid);
		if (oneTroop == null)
		{
			return 0;
		}
		int retinueGuid = SYSCardSystem.INVALID_GUID;
		if (eCardAbility == ECardAbility.CA_Wuli)
		{
			retinueGuid = oneTroop.xianfengcardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Zhili)
		{
			retinueGuid = oneTroop.junshicardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Bingli)
		{
			retinueGuid = oneTroop.fujiangcardguid;
		}
		if (retinueGuid == SYSCardSystem.INVALID_GUID)
		{
			return 0;
		}
		return Singleton<SYSCardSystem>.Instance().GetRetinueBonusByGuid(retinueGuid, eCardAbility);
	}
	/// <summary>
	/// Same slot mapping and CA_Zhanli doubling as RetinueBonus, but asks SYSCardSystem for the
	/// bonus of the commander and retinue pair.
	/// </summary>
	public static int CoopBonus(int nGuid, ECardAbility eCardAbility)
	{
		if (!SYSBuduiSystem.IsWarrior(nGuid))
		{
			return 0;
		}
		if (eCardAbility == ECardAbility.CA_Zhanli)
		{
			int num = SYSBuduiSystem.CoopBonus(nGuid, ECardAbility.CA_Wuli);
			int num2 = SYSBuduiSystem.CoopBonus(nGuid, ECardAbility.CA_Zhili);
			int num3 = SYSBuduiSystem.CoopBonus(nGuid, ECardAbility.CA_Bingli);
			return (num + num2 + num3) * 2;
		}
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = SYSBuduiSystem.GetOneTroop(nGuid);
		int retinueGuid = SYSCardSystem.INVALID_GUID;
		if (eCardAbility == ECardAbility.CA_Wuli)
		{
			retinueGuid = oneTroop.xianfengcardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Zhili)
		{
			retinueGuid = oneTroop.junshicardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Bingli)
		{
			retinueGuid = oneTroop.fujiangcardguid;
		}
		if (retinueGuid == SYSCardSystem.INVALID_GUID)
		{
			return 0;
		}
		return Singleton<SYSCardSystem>.Instance().GetCoopBonusByGuid(nGuid, retinueGuid, eCardAbility);
	}
	/// <summary>
	/// Out-parameter form of the retinue bonus. It fails with bonus 0 when neither kTempCard nor a
	/// stored card with nGuid exists, or when nGuid commands no troop in the plan in use. Otherwise
	/// it reports GetRetinueBonusByGuid for the slot tied to the ability.
	/// </summary>
	public static bool GetCardRetinueBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
	{
		nRealBonus = 0;
		Card card = null;
		if (kTempCard != null)
		{
			card = kTempCard;
		}
		else
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (card2 != null)
			{
				card = card2.Clone();
			}
		}
		if (card == null)
		{
			return false;
		}
		int guid = SYSCardSystem.INVALID_GUID;
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = SYSBuduiSystem.GetOneTroop(nGuid);
		if (oneTroop == null)
		{
			return false;
		}
		if (eCardAbility == ECardAbility.CA_Wuli)
		{
			guid = oneTroop.xianfengcardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Zhili)
		{
			guid = oneTroop.junshicardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Bingli)
		{
			guid = oneTroop.fujiangcardguid;
		}
		nRealBonus = Singleton<SYSCardSystem>.Instance().GetRetinueBonusByGuid(guid, eCardAbility);
		return true;
	}
	/// <summary>
	/// Accepts only abilities whose enum value is 1 to 4, and a commanded troop that has a weapon.
	/// The bonus is the sum of four parts: the weapon's base attribute at index ability-1 (value 1
	/// reads index 0), the card and formula bonus truncated to int, the enhance bonus for the
	/// weapon type and level, and the passive-skill bonus. Example: 40 + 12.7 + 5 + 3 gives 40 + 12
	/// + 5 + 3 = 60.
	/// </summary>
	public static bool GetCardRetinueWeaponBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
	{
		nRealBonus = 0;
		if ((int)eCardAbility < 1 || (int)eCardAbility > 4)
		{
			return false;
		}
		Card card = null;
		if (kTempCard != null)
		{
			card = kTempCard;
		}
		else
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (card2 != null)
			{
				card = card2.Clone();
			}
		}
		if (card == null)
		{
			return false;
		}
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = SYSBuduiSystem.GetOneTroop(nGuid);
		if (oneTroop == null)
		{
			return false;
		}
		int magicweaponguid = oneTroop.magicweaponguid;
		if (magicweaponguid == 0)
		{
			return false;
		}
		MagicWeapon magicWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(magicweaponguid);
		if (magicWeapon == null)
		{
			return false;
		}
		nRealBonus = magicWeapon.GetBaseAttr((int)eCardAbility - 1);
		float num;
		int num2;
		int num3;
		if (Singleton<SYSMagicWeapon>.Instance().GetAddAttrsWithOutEnhance(card.GetCsvId(), magicWeapon.FormulaID, out num, out num2, out num3))
		{
			nRealBonus += (int)num;
		}
		nRealBonus += Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(magicWeapon.GetWeaponType(), (int)eCardAbility, magicWeapon.GetEnhanceLev());
		nRealBonus += Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(magicweaponguid, (int)eCardAbility);
		return true;
	}
	/// <summary>
	/// An empty retinue slot still returns true with a bonus of 0; the coop bonus is only requested
	/// when the slot holds a card.
	/// </summary>
	public static bool GetCardRetinueCoopBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
	{
		nRealBonus = 0;
		Card card = null;
		if (kTempCard != null)
		{
			card = kTempCard;
		}
		else
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (card2 != null)
			{
				card = card2.Clone();
			}
		}
		if (card == null)
		{
			return false;
		}
		int guid = SYSCardSystem.INVALID_GUID;
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = SYSBuduiSystem.GetOneTroop(nGuid);
		if (oneTroop == null)
		{
			return false;
		}
		if (eCardAbility == ECardAbility.CA_Wuli)
		{
			guid = oneTroop.xianfengcardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Zhili)
		{
			guid = oneTroop.junshicardguid;
		}
		else if (eCardAbility == ECardAbility.CA_Bingli)
		{
			guid = oneTroop.fujiangcardguid;
		}
		if (guid != SYSCardSystem.INVALID_GUID)
		{
			nRealBonus = Singleton<SYSCardSystem>.Instance().GetCoopBonusByGuid(nGuid, guid, eCardAbility);
		}
		return true;
	}
	/// <summary>
	/// First troop in the plan in use commanded by nCommanderGuid, or null; read through
	/// GetTroopData, so it follows plan switches.
	/// </summary>
	public static sanguoprotocol.SCDataTroops.OneTroop GetOneTroop(int nCommanderGuid)
	{
		int usingPlan = Singleton<SYSBuduiSystem>.Instance().GetUsingPlan();
		sanguoprotocol.SCDataTroops troopData = Singleton<SYSBuduiSystem>.Instance().GetTroopData(usingPlan);
		if (troopData == null)
		{
			return null;
		}
		for (int i = 0; i < troopData.troops.Count; i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troopData.troops[i];
			if (oneTroop != null && nCommanderGuid == oneTroop.commandercardguid)
			{
				return oneTroop;
			}
		}
		return null;
	}
	/// <summary>
	/// Counts troops in DTI_Troops whose commander is not SanguoDef.INVALID_CARD_GUID.
	/// </summary>
	public static int GetWarriorCountInTroop()
	{
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		int num = 0;
		for (int i = 0; i < dataObject.troops.Count; i++)
		{
			if (dataObject.troops[i].commandercardguid != SanguoDef.INVALID_CARD_GUID)
			{
				num++;
			}
		}
		return num;
	}
	/// <summary>
	/// Packs battle type and plan into one key as type*100 + plan, e.g. type 7 with plan 2 gives
	/// 702. Plan indexes must stay below 100 for keys of different types not to collide.
	/// </summary>
	private static int GetTroopKey(EBattleType eBattleType, int nPlanIndex)
	{
		return (int)eBattleType * 100 + nPlanIndex;
	}
	/// <summary>
	/// Special battles convert the cached battle-space start position to relative coordinates.
	/// Other battles return the fx and fy already stored on the troop. A missing special warrior
	/// yields Vector2.zero.
	/// </summary>
	public static Vector2 GetTroopPos(int nIndex, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		Vector2 zero = Vector2.zero;
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior != null)
			{
				zero = SYSBuduiSystem.BattlePos2RelativePos(new Vector2(troopWarrior.fStartPosX, troopWarrior.fStartPosY));
			}
		}
		else
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nIndex];
			zero.Set(oneTroop.fx, oneTroop.fy);
		}
		return zero;
	}
	/// <summary>
	/// In special battles a slot counts only if its warrior's csvid has a CSVCard row; otherwise
	/// the DTI_Troops slot must have a commander.
	/// </summary>
	public static bool HasValidWarriorInPosition(int nIndex, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return false;
			}
			int csvid = troopWarrior.csvid;
			CSVCard.Item item = CSVCard.Instance().GetItem(csvid);
			return item != null;
		}
		else
		{
			sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
			if (dataObject.troops[nIndex].commandercardguid != SanguoDef.INVALID_CARD_GUID)
			{
				return true;
			}
			return false;
		}
	}
	public static bool IsTopTeamBattle(EBattleType eBattleType)
	{
		return eBattleType == EBattleType.EBT_TopTeam;
	}
	/// <summary>
	/// The switch between the two data sources used throughout this class: TopTeam and Kungfu read
	/// m_kDicBattleTroop, and every other type reads DTI_Troops.
	/// </summary>
	public static bool IsSpecialBattle(EBattleType eBattleType)
	{
		return eBattleType == EBattleType.EBT_TopTeam || eBattleType == EBattleType.EBT_Kungfu;
	}
	/// <summary>
	/// Special battles change the cached WarriorDesc in place, which reaches the server only when
	/// OnReqSetBattleTroop sends the warrior list. Other battles go through PlayerData.SaveZhanfa.
	/// Returns false only when the special warrior is missing.
	/// </summary>
	public static bool SaveZhanfa(int nIndex, int nZhanfa, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return false;
			}
			troopWarrior.nZhanfa = nZhanfa;
		}
		else
		{
			PlayerData.Instance().SaveZhanfa(nIndex, nZhanfa);
		}
		return true;
	}
	/// <summary>
	/// Special battles read the name from CSVCard by csvid and log an error for an unknown id;
	/// other battles use the name of the card commanding the slot.
	/// </summary>
	public static string GetTroopWarriorName(int nWarriorIndex, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nWarriorIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return null;
			}
			CSVCard.Item item = CSVCard.Instance().GetItem(troopWarrior.csvid);
			if (item == null)
			{
				UnityEngine.Debug.LogError("wrong csvid:" + troopWarrior.csvid);
				return null;
			}
			return item.strName;
		}
		else
		{
			sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(dataObject.troops[nWarriorIndex].commandercardguid);
			return card.Name();
		}
	}
	/// <summary>
	/// Same test as HasValidWarriorInPosition. In special battles the warrior's csvid must have a
	/// CSVCard row; otherwise the slot's commander must not be INVALID_CARD_GUID.
	/// </summary>
	public static bool HasTroop(int nTroopIndex, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nTroopIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return false;
			}
			CSVCard.Item item = CSVCard.Instance().GetItem(troopWarrior.csvid);
			return item != null;
		}
		else
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroopIndex];
			if (oneTroop.commandercardguid == SanguoDef.INVALID_CARD_GUID)
			{
				return false;
			}
			return true;
		}
	}
	/// <summary>
	/// Reads DTI_Troops directly, not the plan in use; INVALID_GUID comes back only when the slot
	/// entry is null.
	/// </summary>
	public static int GetTroopGuid(int nTroopIndex)
	{
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroopIndex];
		int result = SYSCardSystem.INVALID_GUID;
		if (oneTroop != null)
		{
			result = oneTroop.commandercardguid;
		}
		return result;
	}
	/// <summary>
	/// Special battles only. Kungfu first asks SYSYanwuBudui for the training tech of the warrior's
	/// csvid and returns it when non-zero. Otherwise the method scans CSVSoldireTech for a row
	/// matching nMiliType and nTrainingLevel; when several match, the last one enumerated wins.
	/// Other battle types get null from GetTroopWarrior and return 0.
	/// </summary>
	public static int GetTroopWarriorMiliTechId(int nWarriorIndex, EBattleType eBattleType, int nPlanIndex)
	{
		sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nWarriorIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
		if (troopWarrior == null)
		{
			return 0;
		}
		int result = 0;
		if (eBattleType == EBattleType.EBT_Kungfu)
		{
			result = Singleton<SYSYanwuBudui>.Instance().GetCurTrainingAdvTechId(troopWarrior.csvid);
			if (result != 0)
			{
				return result;
			}
		}
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			using (Dictionary<int, CSVSoldireTech.Item>.ValueCollection.Enumerator enumerator = CSVSoldireTech.Instance().m_kItems.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CSVSoldireTech.Item current = enumerator.Current;
					// A training level of 0 is treated as 1 and written back, so this read changes
					// the cached warrior.
					if (troopWarrior.nTrainingLevel == 0)
					{
						troopWarrior.nTrainingLevel = 1;
					}
					if (current.nType == troopWarrior.nMiliType && current.nLevel == troopWarrior.nTrainingLevel)
					{
						result = current.id;
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Battles that are not special always report 0; their zhanfa lives on the DTI_Troops troop
	/// instead.
	/// </summary>
	public static int GetTroopWarriorZhanfa(int nWarriorIndex, EBattleType eBattleType, int nPlanIndex)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nWarriorIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return 0;
			}
			return troopWarrior.nZhanfa;
		}
		else
		{
			return 0;
		}
	}
	/// <summary>
	/// Advanced levels 0 to 3 select the normal, real, ghost or god skill, and any other level
	/// falls back to the normal skill. The csv id must have a CSVCard row.
	/// </summary>
	public static int SkillId(int nCsvCardId, int nAdvLevel)
	{
		CSVCard.Item item = CSVCard.Instance().GetItem(nCsvCardId);
		if (nAdvLevel == 0)
		{
			return item.nNormalSkill;
		}
		if (nAdvLevel == 1)
		{
			return item.nRealSkill;
		}
		if (nAdvLevel == 2)
		{
			return item.nGhostSkill;
		}
		if (nAdvLevel == 3)
		{
			return item.nGodSkill;
		}
		return item.nNormalSkill;
	}
	/// <summary>
	/// Morale the warrior's skill needs. Special battles derive the skill from csvid and nAdvLevel
	/// through SkillId; other battles use the commanding card's SkillId. Gives 0 when no skill row
	/// is found.
	/// </summary>
	public static float GetTroopWarriorMoral(int nWarriorIndex, EBattleType eBattleType, int nPlanIndex)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nWarriorIndex, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			SYSBattleSystem.CSVSkillItem cSVSkill = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(SYSBuduiSystem.SkillId(troopWarrior.csvid, troopWarrior.nAdvLevel));
			if (cSVSkill != null)
			{
				return cSVSkill.fNeedMorale;
			}
		}
		else
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nWarriorIndex];
			int num = SYSCardSystem.INVALID_GUID;
			if (oneTroop != null)
			{
				num = oneTroop.commandercardguid;
				Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(num);
				if (card != null)
				{
					SYSBattleSystem.CSVSkillItem cSVSkill2 = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(card.SkillId());
					if (cSVSkill2 != null)
					{
						return cSVSkill2.fNeedMorale;
					}
				}
			}
		}
		return 0f;
	}
	/// <summary>
	/// Returns the cached list itself, so callers such as SetTroopEquipPos edit the cache directly.
	/// An unknown key or a null list gives a fresh empty list and a warning.
	/// </summary>
	public List<sanguoprotocol.EquipDesc> GetTroopEquipmentList(EBattleType eBattleType, int nPlanIndex)
	{
		List<sanguoprotocol.EquipDesc> result = new List<sanguoprotocol.EquipDesc>();
		int troopKey = SYSBuduiSystem.GetTroopKey(eBattleType, nPlanIndex);
		if (SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey) && SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.equipments != null)
		{
			result = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.equipments;
		}
		else
		{
			UnityEngine.Debug.LogWarning(string.Concat(new object[]
			{
				"Error key from eBattleType ",
				eBattleType,
				"and nPlanIndex ",
				nPlanIndex
			}));
		}
		return result;
	}
	/// <summary>
	/// Zhanli stored with the cached battle troop, or 0 when the key or battleTroop is missing.
	/// </summary>
	public int GetTroopTotalZhanLi(EBattleType eBattleType, int nPlanIndex)
	{
		int result = 0;
		int troopKey = SYSBuduiSystem.GetTroopKey(eBattleType, nPlanIndex);
		if (SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey) && SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop != null)
		{
			result = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.zhanli;
		}
		return result;
	}
	/// <summary>
	/// Returns the cached warrior list itself, so edits to its WarriorDesc entries change the
	/// cache; an unknown key gives an empty list and a warning.
	/// </summary>
	public List<sanguoprotocol.WarriorDesc> GetTroopWarriorList(EBattleType eBattleType, int nPlanIndex)
	{
		List<sanguoprotocol.WarriorDesc> result = new List<sanguoprotocol.WarriorDesc>();
		int troopKey = SYSBuduiSystem.GetTroopKey(eBattleType, nPlanIndex);
		if (SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey) && SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.warriors != null)
		{
			result = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.warriors;
		}
		else
		{
			UnityEngine.Debug.LogWarning(string.Concat(new object[]
			{
				"Error key from eBattleType ",
				eBattleType,
				"and nPlanIndex ",
				nPlanIndex
			}));
		}
		return result;
	}
	/// <summary>
	/// Special battles only, and the index must be within the cached warrior list. E_MORAL drops
	/// the warrior when its skill's morale need is at least fFilterValue + 0.1; with filter 50, a
	/// need of 60 is dropped and a need of 50 kept. E_JUEXING keeps only warriors with
	/// is_jianghun_active.
	/// </summary>
	public static sanguoprotocol.WarriorDesc GetTroopWarrior(int nWarriorIndex, EBattleType eBattleType, int nPlanIndex, BuduiFilterType nFilterType = BuduiFilterType.E_NO_FILTER, float fFilterValue = 0f)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			List<sanguoprotocol.WarriorDesc> troopWarriorList = Singleton<SYSBuduiSystem>.Instance().GetTroopWarriorList(eBattleType, nPlanIndex);
			if (nWarriorIndex < 0 || nWarriorIndex >= troopWarriorList.Count)
			{
				return null;
			}
			sanguoprotocol.WarriorDesc result = troopWarriorList[nWarriorIndex];
			if (nFilterType == BuduiFilterType.E_MORAL && (double)SYSBuduiSystem.GetTroopWarriorMoral(nWarriorIndex, eBattleType, nPlanIndex) >= (double)fFilterValue + 0.1)
			{
				return null;
			}
			if (nFilterType == BuduiFilterType.E_JUEXING && !result.is_jianghun_active)
			{
				return null;
			}
			return result;
		}
		return null;
	}
	/// <summary>
	/// First cached warrior with the given csvid, or null; battles that are not special always give
	/// null.
	/// </summary>
	public static sanguoprotocol.WarriorDesc GetTroopWarriorByCsvId(int nCsvId, EBattleType eBattleType, int nPlanIndex)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			List<sanguoprotocol.WarriorDesc> troopWarriorList = Singleton<SYSBuduiSystem>.Instance().GetTroopWarriorList(eBattleType, nPlanIndex);
			using (List<sanguoprotocol.WarriorDesc>.Enumerator enumerator = troopWarriorList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sanguoprotocol.WarriorDesc current = enumerator.Current;
					if (current.csvid == nCsvId)
					{
						return current;
					}
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Special battles return the warrior's csvid, or 0 when the slot is empty. Other battles
	/// return the commander guid, and 0 for a slot index outside the troops list.
	/// </summary>
	public static int GetChiefGUID(int nTroop, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nTroop, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return 0;
			}
			return troopWarrior.csvid;
		}
		else
		{
			if (nTroop < 0 || nTroop >= PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops.Count)
			{
				return 0;
			}
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroop];
			return oneTroop.commandercardguid;
		}
	}
	/// <summary>
	/// Special battles read the csvid from the cached warrior; other battles look up the commanding
	/// card and give 0 when it is unknown.
	/// </summary>
	public static int GetChiefCsvID(int nTroop, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(nTroop, eBattleType, nPlanIndex, BuduiFilterType.E_NO_FILTER, 0f);
			if (troopWarrior == null)
			{
				return 0;
			}
			return troopWarrior.csvid;
		}
		else
		{
			if (nTroop < 0 || nTroop >= PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops.Count)
			{
				return 0;
			}
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroop];
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(oneTroop.commandercardguid);
			if (card == null)
			{
				return 0;
			}
			return card.GetCsvId();
		}
	}
	/// <summary>
	/// In special battles an empty slot reports quality 2; otherwise the csvid from GetChiefGUID
	/// reads CSVCard. Other battles read the commanding card's quality, so that slot must hold a
	/// known card.
	/// </summary>
	public static int GetChiefCardQuality(int nTroop, EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			int chiefGUID = SYSBuduiSystem.GetChiefGUID(nTroop, eBattleType, nPlanIndex);
			if (chiefGUID == 0)
			{
				return 2;
			}
			CSVCard.Item item = CSVCard.Instance().GetItem(chiefGUID);
			return item.nQuality;
		}
		else
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroop];
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(oneTroop.commandercardguid);
			return card.Quality();
		}
	}
	/// <summary>
	/// nCardIndex is a card guid passed to FindOneCard; an unknown card gives 0.
	/// </summary>
	public static float GetAdditionPercent(int nCardIndex)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nCardIndex);
		if (card == null)
		{
			return 0f;
		}
		return SYSBuduiSystem.GetAdditionWithAdvLevel(card.Quality(), card.GetAdvancedLevel());
	}
	/// <summary>
	/// Quality 5 or above always gives 0.5. Below that, advanced levels 0 to 3 give 0.2, 0.3, 0.4
	/// and 0.5, and any other level gives 0.
	/// </summary>
	public static float GetAdditionWithAdvLevel(int nQuality, int nAdvLevel)
	{
		if (nQuality >= 5)
		{
			return 0.5f;
		}
		if (nAdvLevel == 0)
		{
			return 0.2f;
		}
		if (nAdvLevel == 1)
		{
			return 0.3f;
		}
		if (nAdvLevel == 2)
		{
			return 0.4f;
		}
		if (nAdvLevel == 3)
		{
			return 0.5f;
		}
		return 0f;
	}
	/// <summary>
	/// Flat morale by quality: 1 gives 10, 2 gives 20, 3 gives 30, 4 gives 50, and any other
	/// quality 0. The card must exist.
	/// </summary>
	public static float GetShinvMoralAddition(int nShinvIndex)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nShinvIndex);
		int num = card.Quality();
		if (num == 1)
		{
			return 10f;
		}
		if (num == 2)
		{
			return 20f;
		}
		if (num == 3)
		{
			return 30f;
		}
		if (num == 4)
		{
			return 50f;
		}
		return 0f;
	}
	/// <summary>
	/// The retinue card's own Wuli scaled by its addition percent, e.g. Wuli 200 on a quality 4
	/// card at advanced level 1 gives 200 * 0.3 = 60.
	/// </summary>
	public static float GetXianfengAddition(int nXianfengIndex)
	{
		int num = 0;
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nXianfengIndex, null, ECardAbility.CA_Wuli, out num, null, 0);
		float num2 = num;
		float additionPercent = SYSBuduiSystem.GetAdditionPercent(nXianfengIndex);
		return num2 * additionPercent;
	}
	/// <summary>
	/// Same scaling as GetXianfengAddition, applied to the card's Zhili.
	/// </summary>
	public static float GetJunshiAddition(int nJunshi)
	{
		int num = 0;
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nJunshi, null, ECardAbility.CA_Zhili, out num, null, 0);
		float num2 = num;
		float additionPercent = SYSBuduiSystem.GetAdditionPercent(nJunshi);
		return num2 * additionPercent;
	}
	/// <summary>
	/// Same scaling as GetXianfengAddition, applied to the card's Bingli.
	/// </summary>
	public static float GetFujiangAddition(int nFujiangIndex)
	{
		int num = 0;
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nFujiangIndex, null, ECardAbility.CA_Bingli, out num, null, 0);
		float num2 = num;
		float additionPercent = SYSBuduiSystem.GetAdditionPercent(nFujiangIndex);
		return num2 * additionPercent;
	}
	/// <summary>
	/// Quality-based morale plus a third of the card's level, e.g. quality 3 at level 30 gives 30 +
	/// 30/3 = 40.
	/// </summary>
	public static float GetShinvAddition(int nShinvIndex)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nShinvIndex);
		int level = card.GetLevel();
		float shinvMoralAddition = SYSBuduiSystem.GetShinvMoralAddition(nShinvIndex);
		return shinvMoralAddition + level / 3f;
	}
	/// <summary>
	/// Adds each retinue's scaled stat to the warrior's own Wuli, Zhili and Bingli; a slot holding
	/// INVALID_CARD_GUID adds nothing. Always returns true.
	/// </summary>
	public static bool GetWarriorTotalInBudui(int nWarriorIndex, int nXianfengIndex, int nFujiangIndex, int nJunshiIndex, int nShinvIndex, out float fForceToral, out float fIntelligenceTotal, out float fTroopsTotal)
	{
		fForceToral = 0f;
		fIntelligenceTotal = 0f;
		fTroopsTotal = 0f;
		float num = 0f;
		if (nXianfengIndex != SanguoDef.INVALID_CARD_GUID)
		{
			num = SYSBuduiSystem.GetXianfengAddition(nXianfengIndex);
		}
		float num2 = 0f;
		if (nJunshiIndex != SanguoDef.INVALID_CARD_GUID)
		{
			num2 = SYSBuduiSystem.GetJunshiAddition(nJunshiIndex);
		}
		float num3 = 0f;
		if (nFujiangIndex != SanguoDef.INVALID_CARD_GUID)
		{
			num3 = SYSBuduiSystem.GetFujiangAddition(nFujiangIndex);
		}
		int num4 = 0;
		int num5 = 0;
		int num6 = 0;
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nWarriorIndex, null, ECardAbility.CA_Wuli, out num4, null, 0);
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nWarriorIndex, null, ECardAbility.CA_Zhili, out num5, null, 0);
		Singleton<SYSCardSystem>.Instance().GetCardAbility(nWarriorIndex, null, ECardAbility.CA_Bingli, out num6, null, 0);
		float num7 = num4;
		float num8 = num5;
		float num9 = num6;
		fForceToral = num7 + num;
		fIntelligenceTotal = num8 + num2;
		fTroopsTotal = num9 + num3;
		return true;
	}
	/// <summary>
	/// Sums, over DTI_Troops commanders with a positive guid, the Zhanli that GetCardAbility
	/// reports when limited to the CBT_School bonus type.
	/// </summary>
	public int GetAllTroopSchoolSkillZhanli()
	{
		int num = 0;
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		for (int i = 0; i < troops.Count; i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[i];
			if (oneTroop != null && oneTroop.commandercardguid > 0)
			{
				int num2 = 0;
				List<ECardBonusType> list = new List<ECardBonusType>();
				list.Add(ECardBonusType.CBT_School);
				if (Singleton<SYSCardSystem>.Instance().GetCardAbility(oneTroop.commandercardguid, null, ECardAbility.CA_Zhanli, out num2, list, 0))
				{
					num += num2;
				}
			}
		}
		return num;
	}
	/// <summary>
	/// Sums each commander's full Zhanli from DTI_Troops and adds the equipment Zhanli from
	/// GetEquipmentMaxZhanli.
	/// </summary>
	public static int GetTotalBattleWarriorZhanli()
	{
		int num = 0;
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		for (int i = 0; i < troops.Count; i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[i];
			if (oneTroop != null && oneTroop.commandercardguid > 0)
			{
				int num2 = 0;
				if (Singleton<SYSCardSystem>.Instance().GetCardAbility(oneTroop.commandercardguid, null, ECardAbility.CA_Zhanli, out num2, null, 0))
				{
					num += num2;
				}
			}
		}
		int equipmentMaxZhanli = Singleton<SYSBuduiSystem>.Instance().GetEquipmentMaxZhanli();
		return num + equipmentMaxZhanli;
	}
	/// <summary>
	/// Guid of the commander with the strictly highest Zhanli, so ties keep the earlier troop; -1
	/// means no commander reported Zhanli above 0.
	/// </summary>
	public static int GetMaxZhanliGuiIDInTroops()
	{
		int result = -1;
		int num = 0;
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		if (troops == null)
		{
			return result;
		}
		for (int i = 0; i < troops.Count; i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[i];
			if (oneTroop != null && oneTroop.commandercardguid > 0)
			{
				int num2 = 0;
				Dictionary<ECardBonusType, int> dictionary = new Dictionary<ECardBonusType, int>();
				if (Singleton<SYSCardSystem>.Instance().GetCardAbility(oneTroop.commandercardguid, null, ECardAbility.CA_Zhanli, out num2, null, ref dictionary, 0) && num2 > num)
				{
					num = num2;
					result = oneTroop.commandercardguid;
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Path from the CSVZhanfa row of nZhanfa, or 1 when that row is missing.
	/// </summary>
	public static int GetPathID(int nMiliType, int nZhanfa)
	{
		int result = 1;
		CSVZhanfa.Item item = CSVZhanfa.Instance().GetItem(nZhanfa);
		if (item != null)
		{
			result = item.nPath;
		}
		return result;
	}
	/// <summary>
	/// Clears the list first. For a slot with a commander it adds the filled retinue guids in the
	/// order xianfeng, fujiang, junshi, shinv.
	/// </summary>
	public static bool GetRetinueList(int nTroopIndex, ref List<int> rGuidList)
	{
		rGuidList.Clear();
		if (!SYSBuduiSystem.HasTroop(nTroopIndex, EBattleType.EBT_None, 0))
		{
			return false;
		}
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[nTroopIndex];
		if (oneTroop.xianfengcardguid != SYSCardSystem.INVALID_GUID)
		{
			rGuidList.Add(oneTroop.xianfengcardguid);
		}
		if (oneTroop.fujiangcardguid != SYSCardSystem.INVALID_GUID)
		{
			rGuidList.Add(oneTroop.fujiangcardguid);
		}
		if (oneTroop.junshicardguid != SYSCardSystem.INVALID_GUID)
		{
			rGuidList.Add(oneTroop.junshicardguid);
		}
		if (oneTroop.shinvcardguid != SYSCardSystem.INVALID_GUID)
		{
			rGuidList.Add(oneTroop.shinvcardguid);
		}
		return true;
	}
	/// <summary>
	/// Opened retinue slot count from the commander's level, with thresholds 15, 25, 35 and 45
	/// giving 1 to 4; e.g. level 30 gives 2. Unlike GetOpen, quality is not considered.
	/// </summary>
	public static bool GetRetinueOpenCount(int nTroopIndex, ref int nCount)
	{
		nCount = 0;
		if (!SYSBuduiSystem.HasTroop(nTroopIndex, EBattleType.EBT_None, 0))
		{
			return false;
		}
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[nTroopIndex];
		int commandercardguid = oneTroop.commandercardguid;
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(commandercardguid);
		int level = card.GetLevel();
		if (level >= 45)
		{
			nCount = 4;
		}
		else if (level >= 35)
		{
			nCount = 3;
		}
		else if (level >= 25)
		{
			nCount = 2;
		}
		else if (level >= 15)
		{
			nCount = 1;
		}
		else
		{
			nCount = 0;
		}
		return true;
	}
	/// <summary>
	/// Special battles give exactly five priorities, with 0 past the end of the cached list. Other
	/// battles give one entry per DTI_Troops troop (0 for empty slots), padded with 0 up to five.
	/// </summary>
	public static List<int> GetTroopPriority(EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		List<int> list = new List<int>();
		int i = 0;
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			List<sanguoprotocol.WarriorDesc> troopWarriorList = Singleton<SYSBuduiSystem>.Instance().GetTroopWarriorList(eBattleType, nPlanIndex);
			for (i = 0; i < 5; i++)
			{
				if (i < troopWarriorList.Count)
				{
					list.Add(troopWarriorList[i].nSkillPriority);
				}
				else
				{
					list.Add(0);
				}
			}
		}
		else
		{
			List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
			for (i = 0; i < troops.Count; i++)
			{
				if (troops[i].commandercardguid != 0)
				{
					list.Add(troops[i].SkillPriority);
				}
				else
				{
					list.Add(0);
				}
			}
			for (i = troops.Count; i < 5; i++)
			{
				list.Add(0);
			}
		}
		return list;
	}
	/// <summary>
	/// Stores kList into the first kList.Count troops locally, then sends the values padded with 0
	/// to five, plus jianghunCard as an unsigned parameter. kList must not be longer than the
	/// troops list.
	/// </summary>
	public static void SaveAndSendSkillConfig(List<int> kList, int jianghunCard)
	{
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		for (int i = 0; i < kList.Count; i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[i];
			oneTroop.SkillPriority = kList[i];
		}
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		gameEvent.eventtype = (int)ProtocolType.CS_SKILL_CONFIG;
		gameEvent.intparam = new List<int>();
		for (int j = 0; j < kList.Count; j++)
		{
			gameEvent.intparam.Add(kList[j]);
		}
		for (int k = kList.Count; k < 5; k++)
		{
			gameEvent.intparam.Add(0);
		}
		gameEvent.uintparam = new List<uint>();
		gameEvent.uintparam.Add((uint)jianghunCard);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_SKILL_CONFIG);
	}
	/// <summary>
	/// True when the troop at iPosition has a known commander and a weapon with a non-zero formula,
	/// and that formula gives the commander's card a positive bonus.
	/// </summary>
	public static bool EquipMatchedWeapon(int iPosition)
	{
		List<sanguoprotocol.SCDataTroops.OneTroop> troops = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops;
		if (troops == null)
		{
			return false;
		}
		if (iPosition < 0 || iPosition >= troops.Count)
		{
			return false;
		}
		sanguoprotocol.SCDataTroops.OneTroop oneTroop = troops[iPosition];
		if (oneTroop == null || oneTroop.magicweaponguid == 0)
		{
			return false;
		}
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(oneTroop.commandercardguid);
		if (card == null)
		{
			return false;
		}
		MagicWeapon magicWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(oneTroop.magicweaponguid);
		if (magicWeapon == null || magicWeapon.FormulaID == 0)
		{
			return false;
		}
		float num = 0f;
		int num2 = 0;
		int num3 = 0;
		Singleton<SYSMagicWeapon>.Instance().GetAddAttrsWithOutEnhance(card.GetCsvId(), magicWeapon.FormulaID, out num, out num2, out num3);
		return num > 0f;
	}
	/// <summary>
	/// Sends the requested plan index as the single int parameter of a CS_PLAN_TROOPS event.
	/// </summary>
	public void OnReqChangePlan(int nIndex)
	{
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(nIndex);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_PLAN_TROOPS);
	}
	/// <summary>
	/// Sends CS_UNLOCK_TROOP_PLAN with no payload.
	/// </summary>
	public void OnReqUnLockPlan()
	{
		Game.Instance().GetNetMsgSender().Send(null, ProtocolType.CS_UNLOCK_TROOP_PLAN);
	}
	/// <summary>
	/// Walks the rows in the dictionary's enumeration order and records a row's id whenever its
	/// nTroopLimit beats the highest seen so far. Example: ids 1 to 5 with limits 1, 1, 2, 2, 3
	/// give the list [1, 3, 5].
	/// </summary>
	private void InitTroopLimitZhanli()
	{
		int num = 0;
		using (Dictionary<int, CSVZhanliLevel.Item>.Enumerator enumerator = CSVZhanliLevel.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVZhanliLevel.Item> current = enumerator.Current;
				CSVZhanliLevel.Item value = current.Value;
				if (value.nTroopLimit > num)
				{
					this.m_kListTroopLimitZhanli.Add(value.id);
					num = value.nTroopLimit;
				}
			}
		}
	}
	/// <summary>
	/// -1 when the index is past the list.
	/// </summary>
	public int GetLimitZhanli(int nIndex)
	{
		if (this.m_kListTroopLimitZhanli == null || nIndex >= this.m_kListTroopLimitZhanli.Count)
		{
			return -1;
		}
		return this.m_kListTroopLimitZhanli[nIndex];
	}
	/// <summary>
	/// A null layout is not sent.
	/// </summary>
	public static void SaveWarItemPos(sanguoprotocol.EquipmentDeployAsset data)
	{
		if (data == null)
		{
			return;
		}
		Game.Instance().GetNetMsgSender().Send(data, ProtocolType.CS_Save_Equipment_Info);
	}
	/// <summary>
	/// Picks the last row, in enumeration order, whose nZhanliLimit is strictly below nMaxZhanli,
	/// and returns its three equipment limits; null when no row qualifies. Example: limits 0, 1000
	/// and 5000 with nMaxZhanli 3000 choose the 1000 row.
	/// </summary>
	public List<int> GetLimitCountList(int nMaxZhanli)
	{
		List<int> list = new List<int>();
		CSVZhanliLevel.Item item = null;
		using (Dictionary<int, CSVZhanliLevel.Item>.Enumerator enumerator = CSVZhanliLevel.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVZhanliLevel.Item> current = enumerator.Current;
				CSVZhanliLevel.Item value = current.Value;
				if (nMaxZhanli > value.nZhanliLimit)
				{
					item = value;
				}
			}
		}
		if (item == null)
		{
			return null;
		}
		list.Add(item.nEquipmentLimit1);
		list.Add(item.nEquipmentLimit2);
		list.Add(item.nEquipmentLimit3);
		return list;
	}
	public sanguoprotocol.EquipmentAsset GetEquipmentAsset()
	{
		return this.m_kEquipmentAsset;
	}
	/// <summary>
	/// Sums nLevelZhanli plus attribute Zhanli over the owned equipment. The loop stops at the
	/// first entry whose type has no CSVEquipment row, so entries after it add nothing.
	/// </summary>
	public int GetEquipmentMaxZhanli()
	{
		int num = 0;
		if (this.m_kEquipmentAsset == null || this.m_kEquipmentAsset.AssetData == null)
		{
			return num;
		}
		for (int i = 0; i < this.m_kEquipmentAsset.AssetData.Count; i++)
		{
			int equipmentTypeID = this.m_kEquipmentAsset.AssetData[i].EquipmentTypeID;
			CSVEquipment.Item item = CSVEquipment.Instance().GetItem(equipmentTypeID);
			if (item == null)
			{
				break;
			}
			int num2 = item.nLevelZhanli;
			int equipmentAttrZhanli = this.GetEquipmentAttrZhanli(equipmentTypeID, this.m_kEquipmentAsset.AssetData[i].AttributeLevel);
			num += num2 + equipmentAttrZhanli;
		}
		return num;
	}
	/// <summary>
	/// Index i of the level list pairs with attribute slot i+1; only slots whose type is non-zero
	/// count, and indexes past 2 never count. Example: levels [2, 0, 3], slots 1 and 3 set,
	/// nAttrZhanli 50 give 2*50 + 3*50 = 250.
	/// </summary>
	private int GetEquipmentAttrZhanli(int nCSVId, List<int> list)
	{
		int num = 0;
		CSVEquipment.Item item = CSVEquipment.Instance().GetItem(nCSVId);
		if (item == null || list == null)
		{
			return num;
		}
		for (int i = 0; i < list.Count; i++)
		{
			bool flag = false;
			switch (i)
			{
			case 0:
				if (item.nAttrType1 != 0)
				{
					flag = true;
				}
				break;
			case 1:
				if (item.nAttrType2 != 0)
				{
					flag = true;
				}
				break;
			case 2:
				if (item.nAttrType3 != 0)
				{
					flag = true;
				}
				break;
			}
			if (flag)
			{
				num += list[i] * item.nAttrZhanli;
			}
		}
		return num;
	}
	/// <summary>
	/// Drops the last decimal digit, e.g. 257 gives 250.
	/// </summary>
	public int GetBaseTypeById(int nId)
	{
		return nId / 10 * 10;
	}
	/// <summary>
	/// Replaces the owned-equipment snapshot and turns a null AssetData into an empty list, so
	/// readers can loop without a null check, then raises DTI_EquipmentAsset's dirty flag.
	/// </summary>
	private void OnRecEquipmentAsset(int iMsgType, MemoryStream kStream)
	{
		this.m_kEquipmentAsset = (NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.EquipmentAsset)) as sanguoprotocol.EquipmentAsset);
		if (this.m_kEquipmentAsset.AssetData == null)
		{
			this.m_kEquipmentAsset.AssetData = new List<sanguoprotocol.EquipmentAssetData>();
		}
		PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_EquipmentAsset);
	}
	/// <summary>
	/// Sends the target id and registers a screen wait on SYSMsgWaitSystem for the
	/// SC_Equipment_Asset reply.
	/// </summary>
	public void OnReqOpenEquipment(int nTargetId)
	{
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(nTargetId);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_Equipment_Level_Up);
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_Equipment_Asset, 0.1f, 5f);
	}
	/// <summary>
	/// Needs at least two ints; only a second value of 1 raises DTI_EquipmentOpenResult.
	/// </summary>
	private void OnRecEquipmentOpenResult(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.GameEvent gameEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.GameEvent)) as sanguoprotocol.GameEvent;
		if (gameEvent == null || gameEvent.intparam == null || gameEvent.intparam.Count < 2)
		{
			return;
		}
		int num = gameEvent.intparam[1];
		if (num == 1)
		{
			PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_EquipmentOpenResult);
		}
	}
	/// <summary>
	/// Sends equipment id and attribute index; the result comes back through OnRecUpgradeEquipment.
	/// </summary>
	public void OnReqUpgradeEquipment(int nId, int nIndex)
	{
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(nId);
		gameEvent.intparam.Add(nIndex);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_Equipment_Attribute_Level_Up);
	}
	/// <summary>
	/// Needs at least two ints; only a second value of 1 raises DTI_EquipmentUpgradeResult.
	/// </summary>
	private void OnRecUpgradeEquipment(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.GameEvent gameEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.GameEvent)) as sanguoprotocol.GameEvent;
		if (gameEvent == null || gameEvent.intparam == null || gameEvent.intparam.Count < 2)
		{
			return;
		}
		int num = gameEvent.intparam[1];
		if (num == 1)
		{
			PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_EquipmentUpgradeResult);
		}
	}
	/// <summary>
	/// Replaces the deploy layout and broadcasts MN_ChangeTroopPlan, the same message plan changes
	/// use.
	/// </summary>
	private void OnRecEquipmentDeployAsset(int iMsgType, MemoryStream kStream)
	{
		this.m_kEquipmentDeployAsset = (NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.EquipmentDeployAsset)) as sanguoprotocol.EquipmentDeployAsset);
		MessageHelper.Broadcast(MessageName.MN_ChangeTroopPlan);
	}
	/// <summary>
	/// Special battles build a new asset from the cached equipment list, so edits to the result do
	/// not reach the cache. Other battles return the stored object itself.
	/// </summary>
	public sanguoprotocol.EquipmentDeployAsset GetEquipmentDeployAsset(EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
		{
			sanguoprotocol.EquipmentDeployAsset equipmentDeployAsset = new sanguoprotocol.EquipmentDeployAsset();
			equipmentDeployAsset.DeployData = new List<sanguoprotocol.EquipmentDeployData>();
			List<sanguoprotocol.EquipDesc> troopEquipmentList = this.GetTroopEquipmentList(eBattleType, nPlanIndex);
			for (int i = 0; i < troopEquipmentList.Count; i++)
			{
				sanguoprotocol.EquipmentDeployData equipmentDeployData = new sanguoprotocol.EquipmentDeployData();
				equipmentDeployData.EquipmentTypeID = troopEquipmentList[i].csvid;
				equipmentDeployData.fPosx = troopEquipmentList[i].posx;
				equipmentDeployData.fPosy = troopEquipmentList[i].posy;
				equipmentDeployAsset.DeployData.Add(equipmentDeployData);
			}
			return equipmentDeployAsset;
		}
		return this.m_kEquipmentDeployAsset;
	}
	/// <summary>
	/// Collects distinct nType values from CSVEquipmentLevelInfo in the dictionary's enumeration
	/// order.
	/// </summary>
	private void InitEquipmentBaseType()
	{
		using (Dictionary<int, CSVEquipmentLevelInfo.Item>.Enumerator enumerator = CSVEquipmentLevelInfo.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVEquipmentLevelInfo.Item> current = enumerator.Current;
				CSVEquipmentLevelInfo.Item value = current.Value;
				if (!this.m_kEquipmentBaseTypeList.Contains(value.nType))
				{
					this.m_kEquipmentBaseTypeList.Add(value.nType);
				}
			}
		}
	}
	public List<int> GetEquipmentBaseType()
	{
		return this.m_kEquipmentBaseTypeList;
	}
	/// <summary>
	/// Icon texture name for an attribute id; ids not listed give an empty string.
	/// </summary>
	public string GetEquipmentAttrTexName(int nId)
	{
		string result = string.Empty;
		switch (nId)
		{
		case 100:
		case 101:
		case 200:
		case 202:
		case 500:
		case 501:
			result = "icon_jimoushanghai_tex";
			break;
		case 102:
		case 201:
		case 203:
		case 205:
		case 207:
		case 209:
		case 227:
		case 300:
		case 301:
		case 302:
		case 303:
			result = "icon_shijian_tex";
			break;
		case 204:
		case 206:
		case 502:
			result = "icon_jimoushengming_tex";
			break;
		case 208:
		case 504:
			result = "icon_sudu_tex";
			break;
		case 226:
			result = "icon_yishang_tex";
			break;
		case 400:
		case 505:
		case 506:
			result = "icon_shiqi_tex";
			break;
		case 1:
		case 2:
		case 503:
			result = "icon_fanwei_tex";
			break;
		}
		return result;
	}
	/// <summary>
	/// Display text for an attribute id; ids not listed give the literal string null.
	/// </summary>
	public string GetEquipmentAttrName(int nId)
	{
		string result = "null";
		switch (nId)
		{
		case 1:
			result = ConstString.UI_EquipmentAtt01;
			break;
		case 2:
			result = ConstString.UI_EquipmentAtt02;
			break;
		case 100:
			result = ConstString.UI_EquipmentAtt03;
			break;
		case 101:
			result = ConstString.UI_EquipmentAtt04;
			break;
		case 102:
			result = ConstString.UI_EquipmentAtt05;
			break;
		case 200:
			result = ConstString.UI_EquipmentAtt06;
			break;
		case 201:
			result = ConstString.UI_EquipmentAtt07;
			break;
		case 202:
			result = ConstString.UI_EquipmentAtt08;
			break;
		case 203:
			result = ConstString.UI_EquipmentAtt09;
			break;
		case 204:
			result = ConstString.UI_EquipmentAtt10;
			break;
		case 205:
			result = ConstString.UI_EquipmentAtt11;
			break;
		case 206:
			result = ConstString.UI_EquipmentAtt12;
			break;
		case 207:
			result = ConstString.UI_EquipmentAtt13;
			break;
		case 208:
			result = ConstString.UI_EquipmentAtt14;
			break;
		case 209:
			result = ConstString.UI_EquipmentAtt15;
			break;
		case 226:
			result = ConstString.UI_EquipmentAtt31;
			break;
		case 227:
			result = ConstString.UI_EquipmentAtt32;
			break;
		case 300:
			result = ConstString.UI_EquipmentAtt16;
			break;
		case 301:
			result = ConstString.UI_EquipmentAtt17;
			break;
		case 302:
			result = ConstString.UI_EquipmentAtt18;
			break;
		case 303:
			result = ConstString.UI_EquipmentAtt19;
			break;
		case 400:
			result = ConstString.UI_EquipmentAtt20;
			break;
		case 500:
			result = ConstString.UI_EquipmentAtt21;
			break;
		case 501:
			result = ConstString.UI_EquipmentAtt22;
			break;
		case 502:
			result = ConstString.UI_EquipmentAtt23;
			break;
		case 503:
			result = ConstString.UI_EquipmentAtt24;
			break;
		case 504:
			result = ConstString.UI_EquipmentAtt25;
			break;
		case 505:
			result = ConstString.UI_EquipmentAtt26;
			break;
		case 506:
			result = ConstString.UI_EquipmentAtt27;
			break;
		case 600:
			result = ConstString.UI_EquipmentAtt28;
			break;
		case 601:
			result = ConstString.UI_EquipmentAtt29;
			break;
		case 602:
			result = ConstString.UI_EquipmentAtt30;
			break;
		}
		return result;
	}
	/// <summary>
	/// The last row, in enumeration order, matching both base type and sub type wins. nType 0
	/// returns its type name, and any other value its sub type name; no match gives an empty
	/// string.
	/// </summary>
	public string GetEquipmentName(int nBaseType, int nSubType, int nType = 0)
	{
		string result = string.Empty;
		using (Dictionary<int, CSVEquipmentLevelInfo.Item>.Enumerator enumerator = CSVEquipmentLevelInfo.Instance().m_kItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, CSVEquipmentLevelInfo.Item> current = enumerator.Current;
				CSVEquipmentLevelInfo.Item value = current.Value;
				if (value.nType == nBaseType && value.nSubType == nSubType)
				{
					if (nType == 0)
					{
						result = value.strTypeName;
					}
					else
					{
						result = value.strSubTypeName;
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Keeps the list free of duplicates: adding a present id or removing an absent one does
	/// nothing.
	/// </summary>
	public void SetNewEquipment(int nId, bool flag)
	{
		if (flag)
		{
			if (this.m_kNewEquipmentList.Contains(nId))
			{
				return;
			}
			this.m_kNewEquipmentList.Add(nId);
		}
		else
		{
			if (!this.m_kNewEquipmentList.Contains(nId))
			{
				return;
			}
			this.m_kNewEquipmentList.Remove(nId);
		}
	}
	public List<int> GetNewEquipment()
	{
		return this.m_kNewEquipmentList;
	}
	/// <summary>
	/// First owned entry with the given type id, or null when there is no asset or no match.
	/// </summary>
	public sanguoprotocol.EquipmentAssetData CheckHasEquipment(int nEquipmentID)
	{
		if (this.m_kEquipmentAsset == null || this.m_kEquipmentAsset.AssetData == null)
		{
			return null;
		}
		for (int i = 0; i < this.m_kEquipmentAsset.AssetData.Count; i++)
		{
			if (this.m_kEquipmentAsset.AssetData[i].EquipmentTypeID == nEquipmentID)
			{
				return this.m_kEquipmentAsset.AssetData[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Builds the attribute text for equipment nId; kAttList holds one chosen value index per
	/// attribute slot, and its length sets the number of placeholders. An unknown id gives an empty
	/// string.
	/// </summary>
	public string GetEquipmentAttDesc(int nId, List<int> kAttList)
	{
		string result = string.Empty;
		CSVEquipment.Item item = CSVEquipment.Instance().GetItem(nId);
		if (item == null)
		{
			return result;
		}
		string[] array = new string[kAttList.Count];
		for (int i = 0; i < kAttList.Count; i++)
		{
			string text = string.Empty;
			int num = 0;
			if (i == 0)
			{
				text = item.strAttrParam1;
				num = item.nAttrType1;
			}
			else if (i == 1)
			{
				text = item.strAttrParam2;
				num = item.nAttrType2;
			}
			else if (i == 2)
			{
				text = item.strAttrParam3;
				num = item.nAttrType3;
			}
			// Each parameter string needs at least four '|'-separated values, and kAttList[i]
			// picks one of them. Slots with fewer values, including any slot past the third, leave
			// their array entry null.
			string[] array2 = text.Split(new char[]
			{
				'|'
			});
			if (array2.Length >= 4)
			{
				float num2 = 0f;
				int num3 = num;
				// Conversion by attribute type. Types 200 to 208 (even ids) give 100 - v/10, so
				// 300 gives 70. Type 226 gives (v - 1000)/10, so 1250 gives 25. Type 501 gives
				// -v/100000, so 5000 gives -0.05. Type 502 gives v/1000*120, so 500 gives 60. All
				// others give v/1000, so 1500 gives 1.5.
				switch (num3)
				{
				case 200:
				case 202:
				case 204:
				case 206:
				case 208:
					num2 = 100f - Convert.ToSingle(array2[kAttList[i]]) / 10f;
					break;
				case 226:
					num2 = (Convert.ToSingle(array2[kAttList[i]]) - 1000f) / 10f;
					break;
				default:
					if (num3 != 501)
					{
						if (num3 != 502)
						{
							num2 = Convert.ToSingle(array2[kAttList[i]]) / 1000f;
						}
						else
						{
							num2 = Convert.ToSingle(array2[kAttList[i]]) / 1000f * 120f;
						}
					}
					else
					{
						num2 = -Convert.ToSingle(array2[kAttList[i]]) / 100000f;
					}
					break;
				}
				array.SetValue(num2.ToString(), i);
			}
		}
		// The converted values fill the placeholders of strTotalDes through SafeStringFormat.
		result = StringHelper.SafeStringFormat(item.strTotalDes, array);
		return result;
	}
	/// <summary>
	/// Commanders of quality 5 or above have every retinue role open. Below that, the role needs a
	/// commander level of 15 for TR_Forward, 25 for TR_Counsellor, 35 for TR_Assistant and 45 for
	/// TR_Maid, and any other role is closed. An unknown commander gives false.
	/// </summary>
	public static bool GetOpen(int commander, ETroopRoles eRole)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(commander);
		if (card == null)
		{
			return false;
		}
		if (card.Quality() < 5)
		{
			if (eRole == ETroopRoles.TR_Forward)
			{
				return card.GetLevel() >= 15;
			}
			if (eRole == ETroopRoles.TR_Counsellor)
			{
				return card.GetLevel() >= 25;
			}
			if (eRole == ETroopRoles.TR_Assistant)
			{
				return card.GetLevel() >= 35;
			}
			if (eRole == ETroopRoles.TR_Maid)
			{
				return card.GetLevel() >= 45;
			}
		}
		else
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// True when any open retinue role of a troop is empty. It checks slots 0 to n-1, where n is
	/// the number of filled commander slots from GetWarriorCountInTroop.
	/// </summary>
	public static bool IsSuicongEmpty()
	{
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		for (int i = 0; i < SYSBuduiSystem.GetWarriorCountInTroop(); i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = dataObject.troops[i];
			if (SYSBuduiSystem.GetOpen(oneTroop.commandercardguid, ETroopRoles.TR_Forward) && oneTroop.xianfengcardguid == SYSCardSystem.INVALID_GUID)
			{
				return true;
			}
			if (SYSBuduiSystem.GetOpen(oneTroop.commandercardguid, ETroopRoles.TR_Counsellor) && oneTroop.junshicardguid == SYSCardSystem.INVALID_GUID)
			{
				return true;
			}
			if (SYSBuduiSystem.GetOpen(oneTroop.commandercardguid, ETroopRoles.TR_Assistant) && oneTroop.fujiangcardguid == SYSCardSystem.INVALID_GUID)
			{
				return true;
			}
			if (SYSBuduiSystem.GetOpen(oneTroop.commandercardguid, ETroopRoles.TR_Maid) && oneTroop.shinvcardguid == SYSCardSystem.INVALID_GUID)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Single-troop form of the check above; a null troop gives false.
	/// </summary>
	public bool IsSuicongEmpty(sanguoprotocol.SCDataTroops.OneTroop troop)
	{
		if (troop == null)
		{
			return false;
		}
		if (SYSBuduiSystem.GetOpen(troop.commandercardguid, ETroopRoles.TR_Forward) && troop.xianfengcardguid == SYSCardSystem.INVALID_GUID)
		{
			return true;
		}
		if (SYSBuduiSystem.GetOpen(troop.commandercardguid, ETroopRoles.TR_Counsellor) && troop.junshicardguid == SYSCardSystem.INVALID_GUID)
		{
			return true;
		}
		if (SYSBuduiSystem.GetOpen(troop.commandercardguid, ETroopRoles.TR_Assistant) && troop.fujiangcardguid == SYSCardSystem.INVALID_GUID)
		{
			return true;
		}
		if (SYSBuduiSystem.GetOpen(troop.commandercardguid, ETroopRoles.TR_Maid) && troop.shinvcardguid == SYSCardSystem.INVALID_GUID)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// False while the LI_Weapon feature is not opened. Otherwise true when any of the first n
	/// troops, n being the filled commander count, has no weapon.
	/// </summary>
	public static bool IsWeaponEmpty()
	{
		if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Weapon, false))
		{
			return false;
		}
		sanguoprotocol.SCDataTroops dataObject = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
		for (int i = 0; i < SYSBuduiSystem.GetWarriorCountInTroop(); i++)
		{
			sanguoprotocol.SCDataTroops.OneTroop oneTroop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[i];
			if (oneTroop.magicweaponguid == 0)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Single-troop form; a null troop or a feature that is not opened gives false.
	/// </summary>
	public bool IsWeaponEmpty(sanguoprotocol.SCDataTroops.OneTroop troop)
	{
		if (troop == null)
		{
			return false;
		}
		if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Weapon, false))
		{
			return false;
		}
		if (troop.magicweaponguid == 0)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// nTroopLimit of the CSVZhanliLevel row for the player's current zhanli level, or 0 when that
	/// row is missing.
	/// </summary>
	public int GetMaxTroopPlanCount()
	{
		int num = 0;
		int zhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel();
		CSVZhanliLevel.Item item = CSVZhanliLevel.Instance().GetItem(zhanliLevel);
		if (item == null)
		{
			return num;
		}
		num = item.nTroopLimit;
		return num;
	}
	/// <summary>
	/// Battle type 20 removes only the entry keyed by SYSKungfuSystem's current theme. Every other
	/// type removes plans 0 to 5.
	/// </summary>
	private void ClearBattleTroopData(int nBattleType)
	{
		if (nBattleType == 20)
		{
			int troopKey = SYSBuduiSystem.GetTroopKey((EBattleType)nBattleType, Singleton<SYSKungfuSystem>.Instance().GeCurTheme());
			SYSBuduiSystem.m_kDicBattleTroop.Remove(troopKey);
		}
		else
		{
			for (int i = 0; i < 6; i++)
			{
				int troopKey2 = SYSBuduiSystem.GetTroopKey((EBattleType)nBattleType, i);
				SYSBuduiSystem.m_kDicBattleTroop.Remove(troopKey2);
			}
		}
	}
	/// <summary>
	/// Stores each TroopData under the key built from its own iTroopIndex, then converts that entry
	/// to client form. The dirty counter rises once per non-null list, even an empty one.
	/// </summary>
	private void SetBattleTroopData(int nBattleType, List<sanguoprotocol.TroopData> listTroopData)
	{
		if (listTroopData != null)
		{
			using (List<sanguoprotocol.TroopData>.Enumerator enumerator = listTroopData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sanguoprotocol.TroopData current = enumerator.Current;
					int troopKey = SYSBuduiSystem.GetTroopKey((EBattleType)nBattleType, current.iTroopIndex);
					SYSBuduiSystem.m_kDicBattleTroop[troopKey] = current;
					this.AdjustEquipmentData((EBattleType)nBattleType, current.iTroopIndex);
				}
			}
			this.m_nBattleTroopDirty++;
		}
	}
	/// <summary>
	/// kOrderList is sent as the troop index list of the load request.
	/// </summary>
	public void OnReqLoadBattleTroop(int nBattleType, List<int> kOrderList)
	{
		sanguoprotocol.CSLoadBattleTroop cSLoadBattleTroop = new sanguoprotocol.CSLoadBattleTroop();
		cSLoadBattleTroop.iBattleType = nBattleType;
		cSLoadBattleTroop.iTroopIndex = kOrderList;
		Game.Instance().GetNetMsgSender().Send(cSLoadBattleTroop, ProtocolType.CS_BATTLE_TROOPS_LOAD);
	}
	/// <summary>
	/// A reply replaces every cached plan of its battle type; for type 20 the troop data is also
	/// handed to SYSYanwuBuzhen.
	/// </summary>
	private void OnRecLoadBattleTroop(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.SCLoadBattleTroop sCLoadBattleTroop = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCLoadBattleTroop)) as sanguoprotocol.SCLoadBattleTroop;
		if (sCLoadBattleTroop != null)
		{
			this.ClearBattleTroopData(sCLoadBattleTroop.iBattleType);
			this.SetBattleTroopData(sCLoadBattleTroop.iBattleType, sCLoadBattleTroop.troopData);
		}
		if (sCLoadBattleTroop.iBattleType == 20)
		{
			Singleton<SYSYanwuBuzhen>.Instance().OnReceiveBuzhenInfo(sCLoadBattleTroop.troopData);
		}
	}
	/// <summary>
	/// kOrderList is sent as the new order; the reply replaces the cached troops of that type.
	/// </summary>
	public void OnReqChangeOrderBattleTroop(int nBattleType, List<int> kOrderList)
	{
		sanguoprotocol.CSChangeBattleTroopOrder cSChangeBattleTroopOrder = new sanguoprotocol.CSChangeBattleTroopOrder();
		cSChangeBattleTroopOrder.iBattleType = nBattleType;
		cSChangeBattleTroopOrder.iOrder = kOrderList;
		Game.Instance().GetNetMsgSender().Send(cSChangeBattleTroopOrder, ProtocolType.CS_BATTLE_TROOPS_CHANGE_ORDER);
	}
	/// <summary>
	/// Clears before storing, so plans missing from the reply disappear from the cache.
	/// </summary>
	private void OnRecChangeOrderBattleTroop(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.SCChangeBattleTroopOrder sCChangeBattleTroopOrder = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCChangeBattleTroopOrder)) as sanguoprotocol.SCChangeBattleTroopOrder;
		if (sCChangeBattleTroopOrder != null)
		{
			this.ClearBattleTroopData(sCChangeBattleTroopOrder.iBattleType);
			this.SetBattleTroopData(sCChangeBattleTroopOrder.iBattleType, sCChangeBattleTroopOrder.troopData);
		}
	}
	/// <summary>
	/// Always asks for a copy into battle type 18, and the reply is stored under that type.
	/// </summary>
	public void OnReqCopyBattleTroop()
	{
		sanguoprotocol.CSCopyBattleTroop cSCopyBattleTroop = new sanguoprotocol.CSCopyBattleTroop();
		cSCopyBattleTroop.dstBattleType = 18;
		Game.Instance().GetNetMsgSender().Send(cSCopyBattleTroop, ProtocolType.CS_BATTLE_TROOPS_COPY);
	}
	/// <summary>
	/// A reply without troop data logs an error and leaves the cache unchanged.
	/// </summary>
	private void OnRecCopyBattleTroop(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.SCCopyBattleTroop sCCopyBattleTroop = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCCopyBattleTroop)) as sanguoprotocol.SCCopyBattleTroop;
		if (sCCopyBattleTroop.troopData == null)
		{
			UnityEngine.Debug.LogError("SCCopyBattleTroop:troopData is null");
			return;
		}
		this.SetBattleTroopData(18, sCCopyBattleTroop.troopData);
	}
	/// <summary>
	/// Converts the cached troop back to server form before reading it, so the lists sent carry
	/// effect ids and server-side positions; jianghunIndex defaults to -1. The cache stays in that
	/// form until a reply passes through SetBattleTroopData.
	/// </summary>
	public void OnReqSetBattleTroop(int nBattleType, int iTroopIndex, int nJianghunIndex = -1)
	{
		sanguoprotocol.CSSetBattleTroop cSSetBattleTroop = new sanguoprotocol.CSSetBattleTroop();
		cSSetBattleTroop.battleType = nBattleType;
		cSSetBattleTroop.troopIndex = iTroopIndex;
		cSSetBattleTroop.jianghunIndex = nJianghunIndex;
		this.AdjustEquipmentDataBack((EBattleType)nBattleType, iTroopIndex);
		cSSetBattleTroop.troopEquip = new List<sanguoprotocol.TroopEquip>();
		cSSetBattleTroop.troopWarrior = new List<sanguoprotocol.TroopWarrior>();
		List<sanguoprotocol.EquipDesc> troopEquipmentList = this.GetTroopEquipmentList((EBattleType)cSSetBattleTroop.battleType, cSSetBattleTroop.troopIndex);
		for (int i = 0; i < troopEquipmentList.Count; i++)
		{
			sanguoprotocol.EquipDesc equipDesc = troopEquipmentList[i];
			sanguoprotocol.TroopEquip troopEquip = new sanguoprotocol.TroopEquip();
			troopEquip.nCsvId = equipDesc.csvid;
			troopEquip.fPosX = equipDesc.posx;
			troopEquip.fPosY = equipDesc.posy;
			cSSetBattleTroop.troopEquip.Add(troopEquip);
		}
		List<sanguoprotocol.WarriorDesc> troopWarriorList = this.GetTroopWarriorList((EBattleType)cSSetBattleTroop.battleType, cSSetBattleTroop.troopIndex);
		for (int j = 0; j < troopWarriorList.Count; j++)
		{
			sanguoprotocol.WarriorDesc warriorDesc = troopWarriorList[j];
			sanguoprotocol.TroopWarrior troopWarrior = new sanguoprotocol.TroopWarrior();
			troopWarrior.nCsvId = warriorDesc.csvid;
			troopWarrior.nSkillPriority = warriorDesc.nSkillPriority;
			troopWarrior.nZhanfa = warriorDesc.nZhanfa;
			troopWarrior.fStartPosX = warriorDesc.fStartPosX;
			troopWarrior.fStartPosY = warriorDesc.fStartPosY;
			cSSetBattleTroop.troopWarrior.Add(troopWarrior);
		}
		Game.Instance().GetNetMsgSender().Send(cSSetBattleTroop, ProtocolType.CS_BATTLE_TROOPS_SET);
	}
	/// <summary>
	/// A reply without troop data logs an error. For battle type 20 the reply is not cached here;
	/// SYSYanwuBuzhen's OnReceiveSaveBuzhenInfo is called instead. Other types store the single
	/// troop.
	/// </summary>
	private void OnRecSetBattleTroop(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.SCSetBattleTroop sCSetBattleTroop = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCSetBattleTroop)) as sanguoprotocol.SCSetBattleTroop;
		List<sanguoprotocol.TroopData> list = new List<sanguoprotocol.TroopData>();
		if (sCSetBattleTroop.troopData == null)
		{
			UnityEngine.Debug.LogError("SCSetBattleTroop:troopData is null");
			return;
		}
		if (sCSetBattleTroop.battleType == 20)
		{
			Singleton<SYSYanwuBuzhen>.Instance().OnReceiveSaveBuzhenInfo(list);
			return;
		}
		list.Add(sCSetBattleTroop.troopData);
		this.SetBattleTroopData(sCSetBattleTroop.battleType, list);
	}
	/// <summary>
	/// Edits the cached EquipDesc through the list returned by reference; an index outside the list
	/// is ignored.
	/// </summary>
	public void SetTroopEquipPos(EBattleType eBattleType, int iTroopIndex, int iEquipIndex, Vector2 pos2d)
	{
		List<sanguoprotocol.EquipDesc> troopEquipmentList = this.GetTroopEquipmentList(eBattleType, iTroopIndex);
		if (iEquipIndex >= troopEquipmentList.Count || iEquipIndex < 0)
		{
			return;
		}
		sanguoprotocol.EquipDesc equipDesc = troopEquipmentList[iEquipIndex];
		equipDesc.posx = pos2d.x;
		equipDesc.posy = pos2d.y;
	}
	/// <summary>
	/// iTroopIndex is passed as the plan index of the cached special-battle troop; a missing
	/// warrior is ignored.
	/// </summary>
	public void SetTroopWarriorZhanfaAndPos(EBattleType eBattleType, int iTroopIndex, int iWarriorIndex, int iZhanfa, Vector2 pos2d)
	{
		sanguoprotocol.WarriorDesc troopWarrior = SYSBuduiSystem.GetTroopWarrior(iWarriorIndex, eBattleType, iTroopIndex, BuduiFilterType.E_NO_FILTER, 0f);
		if (troopWarrior == null)
		{
			return;
		}
		troopWarrior.nZhanfa = iZhanfa;
		troopWarrior.fStartPosX = pos2d.x;
		troopWarrior.fStartPosY = pos2d.y;
	}
	/// <summary>
	/// Copies priorities pairwise up to the shorter of the two lists; extra values on either side
	/// are left alone.
	/// </summary>
	public void SetTroopWarriorSkillPriorityData(EBattleType eBattleType, int iTroopIndex, List<int> lSkillPriority)
	{
		List<sanguoprotocol.WarriorDesc> troopWarriorList = this.GetTroopWarriorList(eBattleType, iTroopIndex);
		for (int i = 0; i < Math.Min(lSkillPriority.Count, troopWarriorList.Count); i++)
		{
			troopWarriorList[i].nSkillPriority = lSkillPriority[i];
		}
	}
	/// <summary>
	/// Position of the first warrior with the given csvid in the cached list, or -1.
	/// </summary>
	public int GetJianghunIndexByCsvId(EBattleType eBattleType, int nPlanIndex, int nJianghunCsvId)
	{
		int result = -1;
		List<sanguoprotocol.WarriorDesc> troopWarriorList = this.GetTroopWarriorList(eBattleType, nPlanIndex);
		for (int i = 0; i < troopWarriorList.Count; i++)
		{
			sanguoprotocol.WarriorDesc warriorDesc = troopWarriorList[i];
			if (warriorDesc.csvid == nJianghunCsvId)
			{
				result = i;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// TopTeam returns the csvid of the first warrior with a non-empty jianghun_passiveskills list,
	/// or 0 when none has one. Other types return the jianghunCard of the DTI_Troops copy, or
	/// INVALID_GUID before Update has fetched it.
	/// </summary>
	public int GetJianghunCard(EBattleType eBattleType = EBattleType.EBT_None, int nPlanIndex = 0)
	{
		if (SYSBuduiSystem.IsTopTeamBattle(eBattleType))
		{
			List<sanguoprotocol.WarriorDesc> troopWarriorList = this.GetTroopWarriorList(eBattleType, nPlanIndex);
			using (List<sanguoprotocol.WarriorDesc>.Enumerator enumerator = troopWarriorList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sanguoprotocol.WarriorDesc current = enumerator.Current;
					if (current.jianghun_passiveskills != null && current.jianghun_passiveskills.Count > 0)
					{
						return current.csvid;
					}
				}
				return 0;
			}
		}
		if (this.m_kTroopData != null)
		{
			return (int)this.m_kTroopData.jianghunCard;
		}
		return SYSCardSystem.INVALID_GUID;
	}
	/// <summary>
	/// True when any of the first five troops in the plan in use is commanded by a card with
	/// JueXing active.
	/// </summary>
	public bool IsTroopCardJiangHun()
	{
		int usingPlan = this.GetUsingPlan();
		sanguoprotocol.SCDataTroops troopData = this.GetTroopData(usingPlan);
		for (int i = 0; i < 5; i++)
		{
			if (troopData == null || troopData.troops == null)
			{
				break;
			}
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(troopData.troops[i].commandercardguid);
			if (card != null)
			{
				if (card.GetJueXingActive())
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Matches CSVCardJuexingTalent rows by the card's nStyle. nMiliType 0, 1 or 2 picks the Qiang,
	/// Gong or Qi skill string, and the first '|'-separated value is parsed. When several rows
	/// match, the last one enumerated wins; 0 means no match and is logged.
	/// </summary>
	public static int GetjianghunCardSkillId(int nCardId)
	{
		CSVCard.Item item = CSVCard.Instance().GetItem(nCardId);
		if (item == null)
		{
			UnityEngine.Debug.LogError("Error Card csvId：" + nCardId);
			return 0;
		}
		int result = 0;
		using (Dictionary<int, CSVCardJuexingTalent.Item>.ValueCollection.Enumerator enumerator = CSVCardJuexingTalent.Instance().m_kItems.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CSVCardJuexingTalent.Item current = enumerator.Current;
				if (current.nStyle == item.nStyle)
				{
					switch (item.nMiliType)
					{
					case 0:
					{
						string[] array = current.nQiangSkillID.Split(new char[]
						{
							'|'
						});
						result = int.Parse(array[0]);
						break;
					}
					case 1:
					{
						string[] array2 = current.nGongSkillID.Split(new char[]
						{
							'|'
						});
						result = int.Parse(array2[0]);
						break;
					}
					case 2:
					{
						string[] array3 = current.nQiSkillID.Split(new char[]
						{
							'|'
						});
						result = int.Parse(array3[0]);
						break;
					}
					}
				}
			}
		}
		if (result == 0)
		{
			UnityEngine.Debug.LogError("Not Find JianghunSkillId");
		}
		return result;
	}
	public int GetTopTeamTroopDirty()
	{
		return this.m_nBattleTroopDirty;
	}
	/// <summary>
	/// The plan must exist. Every slot is included, empty ones too, so list positions line up with
	/// troop slot indexes.
	/// </summary>
	public List<int> GetBuduiCommanderGuids(int plan)
	{
		List<int> list = new List<int>();
		sanguoprotocol.SCDataTroops troopData = this.GetTroopData(plan);
		for (int i = 0; i < troopData.troops.Count; i++)
		{
			list.Add(troopData.troops[i].commandercardguid);
		}
		return list;
	}
	public List<int> GetBattleTroopOrderIndex(int nBattleType)
	{
		return new List<int>();
	}
	/// <summary>
	/// Returns the cached abstractTroop.csvid list itself, or an empty list when the key or data is
	/// missing.
	/// </summary>
	public List<int> GetBattleTroopCommanderCsvId(int nBattleType, int nPlanIndex)
	{
		List<int> result = new List<int>();
		int troopKey = SYSBuduiSystem.GetTroopKey((EBattleType)nBattleType, nPlanIndex);
		if (!SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey))
		{
			return result;
		}
		if (SYSBuduiSystem.m_kDicBattleTroop[troopKey].abstractTroop != null && SYSBuduiSystem.m_kDicBattleTroop[troopKey].abstractTroop.csvid != null)
		{
			result = SYSBuduiSystem.m_kDicBattleTroop[troopKey].abstractTroop.csvid;
		}
		return result;
	}
	/// <summary>
	/// Only TopTeam is checked: true when any of plans 0 to 4 is absent from the cache or lacks
	/// either battleTroop or abstractTroop.
	/// </summary>
	public bool HasNoneBattleTroopData(int nBattleType)
	{
		if (!SYSBuduiSystem.IsTopTeamBattle((EBattleType)nBattleType))
		{
			return false;
		}
		for (int i = 0; i < 5; i++)
		{
			int troopKey = SYSBuduiSystem.GetTroopKey((EBattleType)nBattleType, i);
			if (!SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey))
			{
				return true;
			}
			if (SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop == null || SYSBuduiSystem.m_kDicBattleTroop[troopKey].abstractTroop == null)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Uses CSVBattlefield row 0 and swaps axes. Relative x comes from the battle y offset over
	/// fWidth, and relative y from the battle x offset over fHeight. Example: left-top (10, 20),
	/// width 40, height 20 and battle pos (0, 0) give relative (20/40, 10/20) = (0.5, 0.5).
	/// </summary>
	public static Vector2 BattlePos2RelativePos(Vector2 battlePos)
	{
		CSVBattlefield.Item item = CSVBattlefield.Instance().GetItem(0);
		Vector2 vector = new Vector2(item.fBuzhenLeftTopX, item.fBuzhenLeftTopY);
		return new Vector2(0f, 0f)
		{
			x = (vector.y - battlePos.y) / item.fWidth,
			y = (vector.x - battlePos.x) / item.fHeight
		};
	}
	/// <summary>
	/// Exact inverse of BattlePos2RelativePos. Continuing that example, relative (0.5, 0.5) gives
	/// (10 - 20*0.5, 20 - 40*0.5) = (0, 0).
	/// </summary>
	public static Vector2 RelativePos2BattlePos(Vector2 relativePos)
	{
		CSVBattlefield.Item item = CSVBattlefield.Instance().GetItem(0);
		Vector2 vector = new Vector2(item.fBuzhenLeftTopX, item.fBuzhenLeftTopY);
		return new Vector2(0f, 0f)
		{
			x = vector.x - item.fHeight * relativePos.y,
			y = vector.y - item.fWidth * relativePos.x
		};
	}
	/// <summary>
	/// Converts a freshly stored troop to client form. Equipment effect ids become base equipment
	/// ids, and every equipment and warrior position is negated. Running it twice on the same entry
	/// would undo the negation, so it is called once per stored reply.
	/// </summary>
	private void AdjustEquipmentData(EBattleType eBattleType, int nPlanIndex)
	{
		int troopKey = SYSBuduiSystem.GetTroopKey(eBattleType, nPlanIndex);
		if (SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey))
		{
			List<sanguoprotocol.EquipDesc> equipments = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.equipments;
			if (equipments != null)
			{
				using (List<sanguoprotocol.EquipDesc>.Enumerator enumerator = equipments.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sanguoprotocol.EquipDesc current = enumerator.Current;
						current.csvid = this.GetEquipmentIdByEffectID(current.csvid);
						current.posx *= -1f;
						current.posy *= -1f;
					}
				}
			}
			List<sanguoprotocol.WarriorDesc> warriors = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.warriors;
			if (warriors != null)
			{
				using (List<sanguoprotocol.WarriorDesc>.Enumerator enumerator2 = warriors.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						sanguoprotocol.WarriorDesc current2 = enumerator2.Current;
						current2.fStartPosX *= -1f;
						current2.fStartPosY *= -1f;
					}
				}
			}
		}
	}
	/// <summary>
	/// Reverses AdjustEquipmentData before sending. If any warrior already has a positive
	/// fStartPosX, the data is taken as already converted and nothing changes, which keeps a second
	/// call from flipping positions back.
	/// </summary>
	private void AdjustEquipmentDataBack(EBattleType eBattleType, int nPlanIndex)
	{
		int troopKey = SYSBuduiSystem.GetTroopKey(eBattleType, nPlanIndex);
		bool flag = false;
		if (SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey))
		{
			List<sanguoprotocol.WarriorDesc> warriors = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.warriors;
			if (warriors != null)
			{
				using (List<sanguoprotocol.WarriorDesc>.Enumerator enumerator = warriors.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sanguoprotocol.WarriorDesc current = enumerator.Current;
						if (current.fStartPosX > 0f)
						{
							flag = true;
						}
					}
				}
			}
			if (!flag)
			{
				List<sanguoprotocol.EquipDesc> equipments = SYSBuduiSystem.m_kDicBattleTroop[troopKey].battleTroop.equipments;
				if (equipments != null)
				{
					using (List<sanguoprotocol.EquipDesc>.Enumerator enumerator2 = equipments.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							sanguoprotocol.EquipDesc current2 = enumerator2.Current;
							current2.csvid = this.GetEffectIDByEquipmentId(current2.csvid);
							current2.posx *= -1f;
							current2.posy *= -1f;
						}
					}
				}
				if (warriors != null)
				{
					using (List<sanguoprotocol.WarriorDesc>.Enumerator enumerator3 = warriors.GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							sanguoprotocol.WarriorDesc current3 = enumerator3.Current;
							current3.fStartPosX *= -1f;
							current3.fStartPosY *= -1f;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns the base id (last digit dropped) of the first CSVEquipment row, in enumeration
	/// order, with this effect id; e.g. a row with id 1234 gives 1230. Gives 0 when no row has that
	/// effect id.
	/// </summary>
	private int GetEquipmentIdByEffectID(int nEffectID)
	{
		using (Dictionary<int, CSVEquipment.Item>.ValueCollection.Enumerator enumerator = CSVEquipment.Instance().m_kItems.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CSVEquipment.Item current = enumerator.Current;
				if (current.nEffectID == nEffectID)
				{
					return current.id / 10 * 10;
				}
			}
		}
		return 0;
	}
	/// <summary>
	/// Looks the id up directly in CSVEquipment and returns its effect id, or 0 when no row has
	/// that id.
	/// </summary>
	private int GetEffectIDByEquipmentId(int nEquipmentId)
	{
		CSVEquipment.Item item = CSVEquipment.Instance().GetItem(nEquipmentId);
		if (item == null)
		{
			return 0;
		}
		return item.nEffectID;
	}
	/// <summary>
	/// Special battles take the cached abstractTroop.tname. Other battles take the plan's planname,
	/// falling back to a default built from the one-based index, so plan 0 is named with number 1.
	/// </summary>
	public string GetTroopPlanName(int nPlanIndex, int nBattleType = 0)
	{
		string text = string.Empty;
		if (SYSBuduiSystem.IsSpecialBattle((EBattleType)nBattleType))
		{
			int troopKey = SYSBuduiSystem.GetTroopKey((EBattleType)nBattleType, nPlanIndex);
			if (SYSBuduiSystem.m_kDicBattleTroop.ContainsKey(troopKey) && SYSBuduiSystem.m_kDicBattleTroop[troopKey].abstractTroop.tname != null)
			{
				text = SYSBuduiSystem.m_kDicBattleTroop[troopKey].abstractTroop.tname;
			}
		}
		else
		{
			sanguoprotocol.SCDataTroops troopData = Singleton<SYSBuduiSystem>.Instance().GetTroopData(nPlanIndex);
			if (troopData != null && troopData.planname != null)
			{
				text = troopData.planname;
			}
			if (text == string.Empty)
			{
				text = this.GetDefultPlanName(nPlanIndex + 1);
			}
		}
		return text;
	}
	/// <summary>
	/// ConstString.TroopPlan followed by SYSInfoSystem's Chinese numeral for nIndex.
	/// </summary>
	public string GetDefultPlanName(int nIndex)
	{
		return ConstString.TroopPlan + SYSInfoSystem.Instance().GetChineseNum(nIndex);
	}
	/// <summary>
	/// Sends the new name as the only string parameter.
	/// </summary>
	public void OnReqChangePlanName(string strName)
	{
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		gameEvent.strparam = new List<string>();
		gameEvent.strparam.Add(strName);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_PLAN_NAME_CONFIG);
	}
	/// <summary>
	/// Slot of the first of the first five troops in the DTI_Troops copy whose commander card has
	/// this csv id, or -1; m_kTroopData must have been fetched by Update.
	/// </summary>
	public int OnGetTroopIndexByCSVID(int nCSVID)
	{
		for (int i = 0; i < 5; i++)
		{
			int commandercardguid = this.m_kTroopData.troops[i].commandercardguid;
			if (commandercardguid != SYSCardSystem.INVALID_GUID)
			{
				Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(commandercardguid);
				if (card != null)
				{
					if (nCSVID == card.GetCsvId())
					{
						return i;
					}
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// Sends one TroopWarrior per DTI_Troops slot. Empty slots and warriors missing from kList keep
	/// default values so slot order is preserved. Matching warriors copy zhanfa and get their
	/// position converted to relative form after the team offset from SYSBuzhen is removed from Y.
	/// </summary>
	public void ExSaveAndSend_TroopsBuzhenInfo(List<sanguoprotocol.WarriorDesc> kList)
	{
		sanguoprotocol.CSSetBattleTroop cSSetBattleTroop = new sanguoprotocol.CSSetBattleTroop();
		cSSetBattleTroop.troopWarrior = new List<sanguoprotocol.TroopWarrior>();
		if (this.m_kTroopData == null)
		{
			return;
		}
		if (this.m_kTroopData.troops == null)
		{
			return;
		}
		bool flag = false;
		float num = 0f;
		for (int i = 0; i < this.m_kTroopData.troops.Count; i++)
		{
			sanguoprotocol.TroopWarrior troopWarrior = new sanguoprotocol.TroopWarrior();
			int commandercardguid = this.m_kTroopData.troops[i].commandercardguid;
			if (commandercardguid != SYSCardSystem.INVALID_GUID)
			{
				Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(commandercardguid);
				if (card != null)
				{
					for (int j = 0; j < kList.Count; j++)
					{
						if (!(card == null))
						{
							if (kList[j].csvid == card.GetCsvId())
							{
								troopWarrior.nCsvId = kList[j].csvid;
								troopWarrior.nZhanfa = kList[j].nZhanfa;
								// Removes the offset SYSBuzhen reports for the player's team
								// position before converting, so every team position maps onto the
								// same relative range.
								Vector2 relPos = new Vector2(kList[j].fStartPosX, kList[j].fStartPosY - Singleton<SYSBuzhen>.Instance().GetTeamBuZhenOffSetZ(Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos()));
								Vector2 vector = SYSBuduiSystem.BattlePos2RelativePos(relPos);
								troopWarrior.fStartPosX = vector.x;
								troopWarrior.fStartPosY = vector.y;
								// A relative x outside the accepted range marks the layout as
								// shifted; when several warriors are out of range, the offset of
								// the last one found is used.
								if (this.IsErrorPos(troopWarrior.fStartPosX))
								{
									flag = true;
									num = this.GetErrorPosOffSet(troopWarrior.fStartPosX);
								}
							}
						}
					}
				}
			}
			cSSetBattleTroop.troopWarrior.Add(troopWarrior);
		}
		// Logs the team position, battle type and offset to the client error log, then shifts
		// every warrior's x by that offset before sending.
		if (flag)
		{
			int generalTeamMyPos = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos();
			EBattleType buzhenBattleType = Singleton<SYSBuzhen>.Instance().GetBuzhenBattleType();
			string info = string.Concat(new object[]
			{
				"Bandit BuZhen: Pos|",
				generalTeamMyPos,
				"|BT|",
				buzhenBattleType.ToString(),
				"|offSet|",
				num
			});
			SYSInfoSystem.Instance().AddClientLog(EClientLogType.ECLT_ErrorLog, info);
			for (int j = 0; j < cSSetBattleTroop.troopWarrior.Count; j++)
			{
				cSSetBattleTroop.troopWarrior[j].fStartPosX -= num;
			}
		}
		Game.Instance().GetNetMsgSender().Send(cSSetBattleTroop, ProtocolType.CS_TROOPS_BUZHEN_INFO);
	}
	/// <summary>
	/// Accepted range is -0.18181819 to 1.1818181; values outside either bound count as errors.
	/// </summary>
	public bool IsErrorPos(float posY)
	{
		return posY < -0.18181819f || posY > 1.1818181f;
	}
	/// <summary>
	/// Counts whole steps of 1.3636364 needed to bring the value back inside the range and returns
	/// count times step. Examples: 1.5 needs one step down, giving 1.3636364. 3.0 needs two, giving
	/// 2.7272728. -0.5 needs one step up, giving -1.3636364. Values already in range give 0.
	/// </summary>
	public float GetErrorPosOffSet(float posY)
	{
		int num = 0;
		float num2 = 1.3636364f;
		if (posY < -0.18181819f)
		{
			do
			{
				num--;
				posY += num2;
			}
			while (posY < -0.18181819f);
		}
		else if (posY > 1.1818181f)
		{
			do
			{
				num++;
				posY -= num2;
			}
			while (posY > 1.1818181f);
		}
		return num * num2;
	}
	public int GetAllTroopPlanMaxCount()
	{
		return 10;
	}
	/// <summary>
	/// Sends battle type and plan index as a pair of int parameters.
	/// </summary>
	public void OnReqSystemDefendPlan(int nBattleType, int nPlanIndex)
	{
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(nBattleType);
		gameEvent.intparam.Add(nPlanIndex);
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_SET_SYSTEM_USING_PLAN);
	}
	/// <summary>
	/// Int parameters arrive as pairs of battle type and plan; a trailing odd value is ignored.
	/// Example: [4, 1, 24, 0] sets plan 1 for type 4 and plan 0 for type 24, then
	/// MN_RefresfDefendPlan is broadcast.
	/// </summary>
	private void OnRecSystemDefendPlan(int iMsgType, MemoryStream kStream)
	{
		sanguoprotocol.GameEvent gameEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.GameEvent)) as sanguoprotocol.GameEvent;
		if (gameEvent == null || gameEvent.intparam == null)
		{
			return;
		}
		List<int> intparam = gameEvent.intparam;
		for (int i = 0; i < intparam.Count / 2; i++)
		{
			this.UpdateDicDefendPlanData(intparam[i * 2], intparam[i * 2 + 1]);
		}
		MessageHelper.Broadcast(MessageName.MN_RefresfDefendPlan);
	}
	/// <summary>
	/// Creates the defend entries on first use; a battle type without an entry logs an error and
	/// changes nothing.
	/// </summary>
	private void UpdateDicDefendPlanData(int nBattleType, int nUsingPlan)
	{
		this.InitDicDefendPlanData();
		DefendTroopInfo defendTroopInfo = this.GetDefendTroopInfo(nBattleType);
		if (defendTroopInfo == null)
		{
			UnityEngine.Debug.LogError("GetDefendTroopInfo is null! nBattleType|" + nBattleType);
			return;
		}
		defendTroopInfo.nUsingPlan = nUsingPlan;
	}
	/// <summary>
	/// Runs only while the dictionary is empty. It creates one entry per type from
	/// GetDefendPlanBattleTypeList with plan 0, its list position as nIndex, and the tip string at
	/// the same position as its name, or an empty name past the third.
	/// </summary>
	private void InitDicDefendPlanData()
	{
		if (this.m_kDicDefendPlanData.Count > 0)
		{
			return;
		}
		List<int> defendPlanBattleTypeList = this.GetDefendPlanBattleTypeList();
		List<string> list = new List<string>();
		list.Add(ConstString.UI_Budui_Plan_Tip001);
		list.Add(ConstString.UI_Budui_Plan_Tip002);
		list.Add(ConstString.UI_Budui_Plan_Tip003);
		List<string> list2 = list;
		for (int i = 0; i < defendPlanBattleTypeList.Count; i++)
		{
			int num = defendPlanBattleTypeList[i];
			DefendTroopInfo defendTroopInfo = new DefendTroopInfo();
			defendTroopInfo.nIndex = i;
			defendTroopInfo.nBattleType = num;
			defendTroopInfo.nUsingPlan = 0;
			defendTroopInfo.nSyslimt = SYSBuduiSystem.BattleType2Syslimt(num);
			defendTroopInfo.strName = ((i >= list2.Count) ? string.Empty : list2[i]);
			this.m_kDicDefendPlanData.Add(num, defendTroopInfo);
		}
	}
	/// <summary>
	/// Fixed lookup from battle type to a system limit id. EBT_Bandit and any unlisted type log an
	/// error and return 0.
	/// </summary>
	private static int BattleType2Syslimt(int nBattleType)
	{
		EBattleType eBattleType = (EBattleType)nBattleType;
		switch (eBattleType)
		{
		case EBattleType.EBT_TopArena:
			return 1031;
		case EBattleType.EBT_MERCENARY:
			return 1032;
		case EBattleType.EBT_Bandit:
			break;
		default:
			if (eBattleType == EBattleType.EBT_Arena_PVP)
			{
				return 16;
			}
			break;
		}
		UnityEngine.Debug.LogError("Should not go here!");
		return 0;
	}
	/// <summary>
	/// Fixed set of battle types that own a defend plan; the order sets each entry's nIndex and
	/// name.
	/// </summary>
	public List<int> GetDefendPlanBattleTypeList()
	{
		return new List<int>
		{
			4,
			24,
			26
		};
	}
	public DefendTroopInfo GetDefendTroopInfo(int nBattleType)
	{
		if (this.m_kDicDefendPlanData.ContainsKey(nBattleType))
		{
			return this.m_kDicDefendPlanData[nBattleType];
		}
		return null;
	}
	/// <summary>
	/// First entry, in enumeration order, whose plan equals nUsingPlan, or null.
	/// </summary>
	public DefendTroopInfo GetDefendTroopInfoByUsingPlan(int nUsingPlan)
	{
		foreach (KeyValuePair<int, DefendTroopInfo> current in this.m_kDicDefendPlanData)
		{
			if (current.Value.nUsingPlan == nUsingPlan)
			{
				return current.Value;
			}
		}
		return null;
	}
	/// <summary>
	/// Resolves the defend entry for battle type 26 to its troop data through GetTroopData; null
	/// before the defend entries exist.
	/// </summary>
	public sanguoprotocol.SCDataTroops GetMercenaryTroopData()
	{
		DefendTroopInfo defendTroopInfo = this.GetDefendTroopInfo(26);
		if (defendTroopInfo == null)
		{
			return null;
		}
		return this.GetTroopData(defendTroopInfo.nUsingPlan);
	}
	public bool GetDefendPlanChangingFlag()
	{
		return this.m_bDefendPlanChanging;
	}
	public void SetDefendPlanChangingFlag(bool bFlag)
	{
		this.m_bDefendPlanChanging = bFlag;
	}
	public int GetCurChangeDefendBatteType()
	{
		return this.m_bCurChangeDefendBatteType;
	}
	public void SetCurChangeDefendBatteType(int nBattleType)
	{
		this.m_bCurChangeDefendBatteType = nBattleType;
	}
	/// <summary>
	/// Plan index for the battle type, or 0 with an error log when no defend entry exists.
	/// </summary>
	public int GetDefendPlanIndex(int nBattleType)
	{
		if (this.GetDefendTroopInfo(nBattleType) != null)
		{
			return this.GetDefendTroopInfo(nBattleType).nUsingPlan;
		}
		UnityEngine.Debug.LogError("Should not go here!");
		return 0;
	}
}
