/*
 * Converts repeat-battle results from server data into RepeatResultData lists of cards, magic
 * weapons and reward resources for UIRepeatResult. Three GetRepeatResultData overloads accept a
 * challenge result list, a list of battle results, or a ready list of resources. OnRecRepeatResult
 * reads the stored results, opens the result UI and hands it the converted list.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class SYSRepeat : Singleton<SYSRepeat>
{
    public void Init()
    {

    }

    /// <summary>
    /// Only the first result is read, so the list needs at least one entry; the output holds one
    /// record with the level's extra reward, an optional item and one card.
    /// </summary>
    public List<RepeatResultData> GetRepeatResultData(RepeatChallengeResultList ResultInfo)
    {
        List<RepeatResultData> kRepeatResultData = new List<RepeatResultData>();
        RepeatResultData tmpData = new RepeatResultData();
        tmpData.m_kListResource = new List<RepeatResultResource>();
        RepeatResultResource tmpResource = new RepeatResultResource();

        int levelid = ResultInfo.kResult[0].iLevelId;
        CSVLevel.Item levelitem = CSVLevel.Instance().GetItem(levelid);
        // An unknown level id returns an empty list rather than a partial record.
        if (levelitem == null)
            return kRepeatResultData;
        tmpResource.m_nResourceType = levelitem.nExtraType;
        tmpResource.m_nResourceNum = levelitem.nExtraNum;

        tmpData.m_kListResource.Add(tmpResource);

        // The item reward uses the result's index as its sub type and takes its count from the
        // level table, not from the result.
        if (ResultInfo.kResult[0].bGetItem)
        {
            int itemindex = ResultInfo.kResult[0].iIndex;
            int itemnum = levelitem.nItemNum;

            RepeatResultResource tmpResource2 = new RepeatResultResource();
            tmpResource2.m_nResourceType = (int)GoodsType.TYPE_MISC;
            tmpResource2.m_nResourceSubType1 = itemindex;
            tmpResource2.m_nResourceNum = itemnum;

            tmpData.m_kListResource.Add(tmpResource2);
        }
        
        int tmpcardid = ResultInfo.kResult[0].iCardID;
        tmpData.m_kListCard = new List<Card>();
        Card tmpCard = new Card(tmpcardid, 1, 0);
        tmpData.m_kListCard.Add(tmpCard);
         
        kRepeatResultData.Add(tmpData);
        return kRepeatResultData;
    }

    /// <summary>
    /// Produces one record per battle result, each with one card, its parsed weapons and its
    /// resources; a null list gives an empty result.
    /// </summary>
    public List<RepeatResultData> GetRepeatResultData(List<RepeatBattleResult> rResult)
    {
        List<RepeatResultData> kRepeatResultData = new List<RepeatResultData>();

        if (rResult == null)
        {
            return kRepeatResultData;
        }

        for (int i = 0; i < rResult.Count; i++)
        {
            RepeatResultData tmpData = new RepeatResultData();

            tmpData.m_kListCard = new List<Card>();
            Card tmpCard = new Card(rResult[i].iCardID, 1, 0);
            tmpData.m_kListCard.Add(tmpCard);

            tmpData.m_kListWeapon = new List<MagicWeapon>();
            // Null weapon entries and ones ParseWeapon cannot parse are dropped.
            if (rResult[i].Weapon != null)
            {
                for (int j = 0; j < rResult[i].Weapon.Count; j++)
                {
                    if (rResult[i].Weapon[j] == null)
                        continue;
                    MagicWeapon tmpWeapon = SYSMagicWeapon.Instance().ParseWeapon(rResult[i].Weapon[j]);
                    if (tmpWeapon == null)
                        continue;
                    tmpData.m_kListWeapon.Add(tmpWeapon);
                }

            }

            // When a result has no resource list, m_kListResource is left unassigned for that
            // record.
            if (rResult[i].resources != null)
            {
                tmpData.m_kListResource = new List<RepeatResultResource>();
                for (int k = 0; k < rResult[i].resources.Count; k++)
                {
                    // Entries with goodType 0 are dropped.
                    if (rResult[i].resources[k].goodType == 0)
                        continue;
                    if (rResult[i].resources[k].goodType == (int)ERewardType.RT_Rune)
                    {
                        // Runes need at least two params, the proto id and a second value; shorter
                        // ones are dropped.
                        if (rResult[i].resources[k].param == null || rResult[i].resources[k].param.Count < 2)
                            continue;
                        int protoid = rResult[i].resources[k].param[0];
                        RepeatResultResource tmpResource = new RepeatResultResource();
                        tmpResource.m_nResourceType = rResult[i].resources[k].goodType;
                        tmpResource.m_nResourceNum = rResult[i].resources[k].count;
                        tmpResource.m_nResourceSubType1 = protoid;
                        tmpResource.m_nResourceSubType2 = rResult[i].resources[k].param[1];
                        tmpData.m_kListResource.Add(tmpResource);

                    }
                    else
                    {
                        RepeatResultResource tmpResource = new RepeatResultResource();
                        tmpResource.m_nResourceType = rResult[i].resources[k].goodType;
                        tmpResource.m_nResourceNum = rResult[i].resources[k].count;
                        // Missing params default to 0, so params [12] give sub types 12, 0, 0.
                        tmpResource.m_nResourceSubType1 = rResult[i].resources[k].param.Count <= 0 ? 0 : rResult[i].resources[k].param[0];
                        tmpResource.m_nResourceSubType2 = rResult[i].resources[k].param.Count <= 1 ? 0 : rResult[i].resources[k].param[1];
                        tmpResource.m_nResourceSubType3 = rResult[i].resources[k].param.Count <= 2 ? 0 : rResult[i].resources[k].param[2];
                        tmpData.m_kListResource.Add(tmpResource);
                    }
                }
            }

            kRepeatResultData.Add(tmpData);
        }

        return kRepeatResultData;
    }

    /// <summary>
    /// Wraps the given resources into a single record, adding the same resource objects without
    /// copying them.
    /// </summary>
    public List<RepeatResultData> GetRepeatResultData(List<RepeatResultResource> reslist)
    {
        List<RepeatResultData> kRepeatResultData = new List<RepeatResultData>();
        RepeatResultData tmpData = new RepeatResultData();
        tmpData.m_kListResource = new List<RepeatResultResource>();

        for (int i = 0; i < reslist.Count; i++)
        {
            tmpData.m_kListResource.Add(reslist[i]);
        }

        kRepeatResultData.Add(tmpData);
        return kRepeatResultData;
    }

    /// <summary>
    /// Stops silently when the stored results, the result window or its UIRepeatResult component is
    /// missing.
    /// </summary>
    public void OnRecRepeatResult()
    {
        RepeatBattleResultList rResult = PlayerData.Instance().GetDataObject<RepeatBattleResultList>(DataTypeIndex.DTI_BattleResultAsset);

        if (rResult == null || rResult.kResult == null)
            return;

        GameObject kObj = Singleton<UIManager>.Instance().ShowRepeatResult();
        if (kObj == null)
            return;
        UIRepeatResult kResultComp = kObj.GetComponent<UIRepeatResult>();
        if (kResultComp == null)
            return;

        kResultComp.SetData(GetRepeatResultData(rResult.kResult));
    }
}
