/*
 * Turns a type key and a boxed object into a call to the Write overload for that object's type.
 * protobuf-net's TypeModel supplies the key and a ProtoWriter. The switch casts the object to the
 * type paired with that key and passes it, together with the same writer, to the matching
 * overload. Each key from 0 to 474 has one case. The pairing of numbers and types has to match the
 * key the model resolves for each type, because this switch is what turns a number back into a
 * type. Nested message types get keys of their own and are handled exactly like top-level types.
 */
using System;

using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// protobuf-net's TypeModel calls this when it serializes an object whose type it has resolved
    /// to key. value is that object typed as object, and dest is the writer that receives the
    /// encoded fields. The method returns nothing: all output happens inside the one Write call
    /// that the switch selects, at the writer's current position.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // There is no default case. A key outside 0 to 474, such as -1 or 475, matches nothing,
        // and the method returns with dest untouched. C# rejects duplicate case labels, so two
        // types can never share a number here.
        switch (key)
        {
            // Worked path for key 0: the object is cast to point2, Write(point2, ProtoWriter)
            // encodes it into dest, and break leaves the switch. Every case below repeats these
            // three steps; only the key and the type change.
            case 0:
                // The cast fixes at compile time which Write overload runs. At run time it throws
                // InvalidCastException if value is neither a point2 nor a type derived from it, so
                // an object sent with the wrong key fails here before this method writes anything.
                // A null value gets through the cast only if the target type is a reference type.
                Write((point2)value, dest);
                // C# forbids one case from running into the next, so each case needs this break;
                // it also ensures that one call runs at most one Write.
                break;
            // Keys 1 to 3 go to ValuePair, ValueGroup and ValueGroupInfo in that order. If one of
            // these numbers changes here but not in the model's key lookup, each object is cast to
            // its neighbour's type.
            case 1:
                Write((ValuePair)value, dest);
                break;
            case 2:
                Write((ValueGroup)value, dest);
                break;
            case 3:
                Write((ValueGroupInfo)value, dest);
                break;
            // Keys 4 to 7 cover NCSLogin, NSCLogin, NEnterGame and CSLogout. NCSLogin and NSCLogin
            // differ only in the order of two letters, so check the type name rather than the key
            // when editing either case.
            case 4:
                Write((NCSLogin)value, dest);
                break;
            case 5:
                Write((NSCLogin)value, dest);
                break;
            case 6:
                Write((NEnterGame)value, dest);
                break;
            case 7:
                Write((CSLogout)value, dest);
                break;
            // The switch handles names beginning CS, SC, SS or none of these in the same way; only
            // the key decides which writer runs.
            case 8:
                Write((SSMultiCastMessage)value, dest);
                break;
            // SCViewPositionDiffData and SCViewPlayerRemoveList sit at 9 and 10, but
            // SCViewPlayerAddList is at 14, with RemotePlayerInfo, ShrinkedCard and
            // SCRemotePlayerDetailedInfo in between. Types with similar names are not always on
            // neighbouring keys.
            case 9:
                Write((SCViewPositionDiffData)value, dest);
                break;
            case 10:
                Write((SCViewPlayerRemoveList)value, dest);
                break;
            case 11:
                Write((RemotePlayerInfo)value, dest);
                break;
            case 12:
                Write((ShrinkedCard)value, dest);
                break;
            case 13:
                Write((SCRemotePlayerDetailedInfo)value, dest);
                break;
            case 14:
                Write((SCViewPlayerAddList)value, dest);
                break;
            // CSMove and CSBattle take keys 15 and 16, just ahead of the battle result types.
            case 15:
                Write((CSMove)value, dest);
                break;
            case 16:
                Write((CSBattle)value, dest);
                break;
            // SCBattleResult at 17 is followed by its nested types: Action at 18,
            // Action.TargetDetail at 19 and Frame at 20. The cast names each nested type through
            // its outer types, and TargetDetail sits two levels deep inside SCBattleResult.
            case 17:
                Write((SCBattleResult)value, dest);
                break;
            case 18:
                // Because the cast is to the nested SCBattleResult.Action, an Action object
                // reaches the Action overload and not the writer used for the outer result.
                Write((SCBattleResult.Action)value, dest);
                break;
            case 19:
                Write((SCBattleResult.Action.TargetDetail)value, dest);
                break;
            case 20:
                Write((SCBattleResult.Frame)value, dest);
                break;
            // Keys 21 to 31 hold SCData types and their entry types, in no fixed order.
            // OneSoldireTech (24) comes after SCDataSoldiresTech (23), and OneTroop (27) after
            // SCDataTroops (26). OneCard (28) and OneMagicWeapon (30) come before SCDataCards (29)
            // and SCDataMagicWeapons (31).
            case 21:
                Write((SCDataUser)value, dest);
                break;
            case 22:
                Write((SCDataLevels)value, dest);
                break;
            case 23:
                Write((SCDataSoldiresTech)value, dest);
                break;
            case 24:
                Write((SCDataSoldiresTech.OneSoldireTech)value, dest);
                break;
            // CSTechClean at 25 sits between two SCData types. Its key follows the position of
            // this case, not any grouping by name.
            case 25:
                Write((CSTechClean)value, dest);
                break;
            case 26:
                Write((SCDataTroops)value, dest);
                break;
            case 27:
                Write((SCDataTroops.OneTroop)value, dest);
                break;
            case 28:
                Write((OneCard)value, dest);
                break;
            case 29:
                Write((SCDataCards)value, dest);
                break;
            case 30:
                Write((OneMagicWeapon)value, dest);
                break;
            case 31:
                Write((SCDataMagicWeapons)value, dest);
                break;
            // GlobalPlayer, SCTopItem and SCTopList take keys 32 to 34. SCTopItem comes before
            // SCTopList, but this element-before-container order is not used everywhere:
            // SCDataTroops at 26 comes before OneTroop at 27.
            case 32:
                Write((GlobalPlayer)value, dest);
                break;
            case 33:
                Write((SCTopItem)value, dest);
                break;
            case 34:
                Write((SCTopList)value, dest);
                break;
            // CSTroopsBuzhenInfo takes key 35 and its nested vector2 takes 36. The lowercase name
            // is reached through its outer type, so this vector2 is a distinct type from any other
            // type called vector2.
            case 35:
                Write((CSTroopsBuzhenInfo)value, dest);
                break;
            case 36:
                Write((CSTroopsBuzhenInfo.vector2)value, dest);
                break;
            // Keys 37 to 39 cover CSTroopsSetSkillPriority, CSTroopsRoleChanged and CSHeartBeat.
            // Each is cast and written on its own, with no state shared between cases.
            case 37:
                Write((CSTroopsSetSkillPriority)value, dest);
                break;
            case 38:
                Write((CSTroopsRoleChanged)value, dest);
                break;
            case 39:
                Write((CSHeartBeat)value, dest);
                break;
            // Keys 40 to 47 run through CSTaskFinished, SCDataMyTasks, CSSoldireTechUpgrade,
            // SCDataMyAssets and the card types CSCardDecompose, CSCardUpgrade, CSCardAdvanced and
            // SCCardAdvSuccessResult.
            case 40:
                Write((CSTaskFinished)value, dest);
                break;
            case 41:
                Write((SCDataMyTasks)value, dest);
                break;
            case 42:
                Write((CSSoldireTechUpgrade)value, dest);
                break;
            case 43:
                Write((SCDataMyAssets)value, dest);
                break;
            case 44:
                Write((CSCardDecompose)value, dest);
                break;
            case 45:
                Write((CSCardUpgrade)value, dest);
                break;
            case 46:
                Write((CSCardAdvanced)value, dest);
                break;
            case 47:
                Write((SCCardAdvSuccessResult)value, dest);
                break;
            // Keys 48 to 52 cover the lottery types. CSLotteryCard and SCLotteryCard are at 48 and
            // 49, CSReqMixerLottery and CSReqSheetLottery at 50 and 51, and SCSheetLottery at 52.
            // Similar names do not always come in even pairs.
            case 48:
                Write((CSLotteryCard)value, dest);
                break;
            case 49:
                Write((SCLotteryCard)value, dest);
                break;
            case 50:
                Write((CSReqMixerLottery)value, dest);
                break;
            case 51:
                Write((CSReqSheetLottery)value, dest);
                break;
            case 52:
                Write((SCSheetLottery)value, dest);
                break;
            // SCHolidayInfo and SCHolidayGiftBoxInfo take 53 and 54. The lowercase stGoods at 55
            // must be cast with its declared spelling, because C# names are case-sensitive.
            // SCNormalRewardInfo is at 56.
            case 53:
                Write((SCHolidayInfo)value, dest);
                break;
            case 54:
                Write((SCHolidayGiftBoxInfo)value, dest);
                break;
            case 55:
                Write((stGoods)value, dest);
                break;
            case 56:
                Write((SCNormalRewardInfo)value, dest);
                break;
            // Keys 57 to 59 take CSCardSmritiRequest, CSCardAdvStarRequest and
            // CSCardCompoundRequest, each going to its own overload.
            case 57:
                Write((CSCardSmritiRequest)value, dest);
                break;
            case 58:
                Write((CSCardAdvStarRequest)value, dest);
                break;
            case 59:
                Write((CSCardCompoundRequest)value, dest);
                break;
            // Keys 60 to 62 cover CSCreateChar, SCCreateCharResult and CSPickFirstCard.
            case 60:
                Write((CSCreateChar)value, dest);
                break;
            case 61:
                Write((SCCreateCharResult)value, dest);
                break;
            case 62:
                Write((CSPickFirstCard)value, dest);
                break;
            // Keys 63 to 65 cover CSReqShopBuy, SCShopCardData and SCRechargeReward. Keys 66 and
            // 67 then take SCDataGuide and CSFinishGuide.
            case 63:
                Write((CSReqShopBuy)value, dest);
                break;
            case 64:
                Write((SCShopCardData)value, dest);
                break;
            case 65:
                Write((SCRechargeReward)value, dest);
                break;
            case 66:
                Write((SCDataGuide)value, dest);
                break;
            case 67:
                Write((CSFinishGuide)value, dest);
                break;
            // SCTuituRewardAsset and CSDailyFreeDiamond take 68 and 69, just before the adventure
            // types that start at 70.
            case 68:
                Write((SCTuituRewardAsset)value, dest);
                break;
            case 69:
                Write((CSDailyFreeDiamond)value, dest);
                break;
            case 70:
                Write((CSAdventureRequest)value, dest);
                break;
            // Naming the type through sanguoprotocol makes the cast bind to the SCAdventureResult
            // in that namespace even if another type of that simple name is in scope. Dropping the
            // qualifier could make the name ambiguous or bind it to that other type.
            case 71:
                Write((sanguoprotocol.SCAdventureResult)value, dest);
                break;
            case 72:
                Write((SCTimeAdventureInit)value, dest);
                break;
            // OneTimeAdventure at 73 is nested in SCTimeAdventureInit (72), and SCOneTimeAdventure
            // at 75 is nested in SCAdventureArchive (74). The names are close, but the outer types
            // differ, so these are four separate keys.
            case 73:
                Write((SCTimeAdventureInit.OneTimeAdventure)value, dest);
                break;
            case 74:
                Write((SCAdventureArchive)value, dest);
                break;
            case 75:
                Write((SCAdventureArchive.SCOneTimeAdventure)value, dest);
                break;
            // Keys 76 to 83 cover the resource unit types CSOpenResUnit, CSHarvestResUnit and
            // CSSetResUnitAttribute, then ResTaskCard and ResTask, then CSStartResTask,
            // CSFinishResTask and CSRefreshResTask.
            case 76:
                Write((CSOpenResUnit)value, dest);
                break;
            case 77:
                Write((CSHarvestResUnit)value, dest);
                break;
            case 78:
                Write((CSSetResUnitAttribute)value, dest);
                break;
            case 79:
                Write((ResTaskCard)value, dest);
                break;
            case 80:
                Write((ResTask)value, dest);
                break;
            case 81:
                Write((CSStartResTask)value, dest);
                break;
            case 82:
                Write((CSFinishResTask)value, dest);
                break;
            case 83:
                Write((CSRefreshResTask)value, dest);
                break;
            // SCResourceProduceAsset at 84 is followed by its nested ResUnit at 85. Keys 86 to 90
            // go to LimitAsset, EnemyItem, EnemyAsset, SSResProduceEnemyMsg and ReservedDataAsset.
            case 84:
                Write((SCResourceProduceAsset)value, dest);
                break;
            case 85:
                Write((SCResourceProduceAsset.ResUnit)value, dest);
                break;
            case 86:
                Write((LimitAsset)value, dest);
                break;
            case 87:
                Write((EnemyItem)value, dest);
                break;
            case 88:
                Write((EnemyAsset)value, dest);
                break;
            case 89:
                Write((SSResProduceEnemyMsg)value, dest);
                break;
            case 90:
                Write((ReservedDataAsset)value, dest);
                break;
            // ChallengeDataNode, ChallengeDataAsset and CSChallengeIndex take 91 to 93. Keys 94 to
            // 99 are the PvP types, from CSPvPFindTarget to CSStartPvP.
            case 91:
                Write((ChallengeDataNode)value, dest);
                break;
            case 92:
                Write((ChallengeDataAsset)value, dest);
                break;
            case 93:
                Write((CSChallengeIndex)value, dest);
                break;
            case 94:
                Write((CSPvPFindTarget)value, dest);
                break;
            case 95:
                Write((SCPVPBattleRankInfo)value, dest);
                break;
            case 96:
                Write((SPvPWarriorInfo)value, dest);
                break;
            case 97:
                Write((SCPvpPlunderInfo)value, dest);
                break;
            case 98:
                Write((SCPvPInfo)value, dest);
                break;
            case 99:
                Write((CSStartPvP)value, dest);
                break;
            // SSRemoteBattleReq and SSRemoteBattleRsp take adjacent keys 100 and 101, just as they
            // are adjacent in this switch.
            case 100:
                Write((SSRemoteBattleReq)value, dest);
                break;
            case 101:
                Write((SSRemoteBattleRsp)value, dest);
                break;
            // GameEvent at 102 is a different type from GameEvents at 472. The trailing s is the
            // only difference in their names, and each has its own key and overload.
            case 102:
                Write((GameEvent)value, dest);
                break;
            // WarriorDesc is named through sanguoprotocol for the same reason as SCAdventureResult
            // at 71: the cast has to bind to that namespace's type whatever else is in scope.
            case 103:
                Write((sanguoprotocol.WarriorDesc)value, dest);
                break;
            // Keys 104 to 110 cover EquipGrowth, EquipDesc, DamageParams, SkillDesc and
            // SkillDescList, then Path and PathList. Each list type comes right after its element
            // type.
            case 104:
                Write((EquipGrowth)value, dest);
                break;
            case 105:
                Write((EquipDesc)value, dest);
                break;
            case 106:
                Write((DamageParams)value, dest);
                break;
            case 107:
                Write((SkillDesc)value, dest);
                break;
            case 108:
                Write((SkillDescList)value, dest);
                break;
            case 109:
                Write((Path)value, dest);
                break;
            case 110:
                Write((PathList)value, dest);
                break;
            // MiliRestraint at 111 and TechRestraint at 118 bracket three types that each contain
            // a nested Item: SpecialAttack.Item (113), Zhanfa.Item (115) and SkillCastQueue.Item
            // (117). A top-level Item has its own key at 449. Only the outer type name tells these
            // apart in the casts.
            case 111:
                Write((MiliRestraint)value, dest);
                break;
            case 112:
                Write((SpecialAttack)value, dest);
                break;
            // An object of SpecialAttack.Item cannot be sent with key 115 or 117: those casts name
            // Zhanfa.Item and SkillCastQueue.Item, which are other types despite the shared name.
            case 113:
                Write((SpecialAttack.Item)value, dest);
                break;
            case 114:
                Write((Zhanfa)value, dest);
                break;
            case 115:
                Write((Zhanfa.Item)value, dest);
                break;
            case 116:
                Write((SkillCastQueue)value, dest);
                break;
            case 117:
                Write((SkillCastQueue.Item)value, dest);
                break;
            case 118:
                Write((TechRestraint)value, dest);
                break;
            // BattleTroop and BattleData take 119 and 120. Keys 121 to 127 alternate Data and
            // Asset types for equipment assets, deployment and activity, ending with
            // EquipmentResourceAsset.
            case 119:
                Write((BattleTroop)value, dest);
                break;
            case 120:
                Write((BattleData)value, dest);
                break;
            case 121:
                Write((EquipmentAssetData)value, dest);
                break;
            case 122:
                Write((EquipmentAsset)value, dest);
                break;
            case 123:
                Write((EquipmentDeployData)value, dest);
                break;
            case 124:
                Write((EquipmentDeployAsset)value, dest);
                break;
            case 125:
                Write((EquipmentActivityData)value, dest);
                break;
            case 126:
                Write((EquipmentActivityAsset)value, dest);
                break;
            case 127:
                Write((EquipmentResourceAsset)value, dest);
                break;
            // TroopAbstract and BattleAbstract take 128 and 129. Keys 130 to 135 cover
            // PVPRegister, BattleInfo and the GlobalPVPBattle types, with PVPBattlePlunderInfo at
            // 133.
            case 128:
                Write((TroopAbstract)value, dest);
                break;
            case 129:
                Write((BattleAbstract)value, dest);
                break;
            case 130:
                Write((PVPRegister)value, dest);
                break;
            case 131:
                Write((BattleInfo)value, dest);
                break;
            case 132:
                Write((GlobalPVPBattleBase)value, dest);
                break;
            case 133:
                Write((PVPBattlePlunderInfo)value, dest);
                break;
            case 134:
                Write((GlobalPVPBattleInfo)value, dest);
                break;
            case 135:
                Write((GlobalPVPBattleResult)value, dest);
                break;
            // CSReqBuyGoods and SCRltBuyGoods take 136 and 137, followed by GMCommand at 138,
            // which stands apart from the GM types that start at 167.
            case 136:
                Write((CSReqBuyGoods)value, dest);
                break;
            case 137:
                Write((SCRltBuyGoods)value, dest);
                break;
            case 138:
                Write((GMCommand)value, dest);
                break;
            // Keys 139 to 144 pair player data with asset types for activities and accumulation
            // activities, then ActivityInfoData and ActivityInfo.
            case 139:
                Write((ActivityPlayerData)value, dest);
                break;
            case 140:
                Write((ActivityAsset)value, dest);
                break;
            case 141:
                Write((AccumulationActivityPlayerData)value, dest);
                break;
            case 142:
                Write((AccumulationActivityAsset)value, dest);
                break;
            case 143:
                Write((ActivityInfoData)value, dest);
                break;
            case 144:
                Write((ActivityInfo)value, dest);
                break;
            // Keys 145 to 151 run from OneAttachment through MailForm, OneMailAsset, MailAssets,
            // MailData and MailDataList to MailRewards.
            case 145:
                Write((OneAttachment)value, dest);
                break;
            case 146:
                Write((MailForm)value, dest);
                break;
            case 147:
                Write((OneMailAsset)value, dest);
                break;
            case 148:
                Write((MailAssets)value, dest);
                break;
            case 149:
                Write((MailData)value, dest);
                break;
            case 150:
                Write((MailDataList)value, dest);
                break;
            case 151:
                Write((MailRewards)value, dest);
                break;
            // FriendAesst and InviteAesst at 153 and 155 are cast with their declared spellings.
            // Changing the spelling here alone would name a type the compiler cannot find.
            case 152:
                Write((FriendData)value, dest);
                break;
            case 153:
                Write((FriendAesst)value, dest);
                break;
            case 154:
                Write((FriendReqList)value, dest);
                break;
            case 155:
                Write((InviteAesst)value, dest);
                break;
            // Keys 156 to 160 cover the arena types, and 161 to 163 the rune level types. Each is
            // handled exactly as in the first case.
            case 156:
                Write((ArenaTarget)value, dest);
                break;
            case 157:
                Write((ArenaAsset)value, dest);
                break;
            case 158:
                Write((ArenaBattleInfo)value, dest);
                break;
            case 159:
                Write((ArenaTotalRankData)value, dest);
                break;
            case 160:
                Write((ArenaTotalRank)value, dest);
                break;
            case 161:
                Write((RuneLevelBattleInfo)value, dest);
                break;
            case 162:
                Write((RuneLevelInfo)value, dest);
                break;
            case 163:
                Write((RuneLevelShowInfo)value, dest);
                break;
            // ClientInfo, ClientIdentifyInfo and IdentifyInfo take 164 to 166, just ahead of the
            // GM request types.
            case 164:
                Write((ClientInfo)value, dest);
                break;
            case 165:
                Write((ClientIdentifyInfo)value, dest);
                break;
            case 166:
                Write((IdentifyInfo)value, dest);
                break;
            // Keys 167 to 187 hold the GM types: login, char set, client and server update, mail
            // file create, data and end, deal result, and the card, diamond, asset and platform
            // account queries with their results.
            case 167:
                Write((GMLoginRequest)value, dest);
                break;
            case 168:
                Write((GMCharSet)value, dest);
                break;
            case 169:
                Write((GMLoginResult)value, dest);
                break;
            case 170:
                Write((GMClientUpdateRequest)value, dest);
                break;
            case 171:
                Write((GMServerUpdateResult)value, dest);
                break;
            case 172:
                Write((GameConnectGMRequest)value, dest);
                break;
            case 173:
                Write((GMMailFileCreate)value, dest);
                break;
            case 174:
                Write((GMMailFileData)value, dest);
                break;
            case 175:
                Write((GMMailFileEnd)value, dest);
                break;
            case 176:
                Write((GMDealResult)value, dest);
                break;
            case 177:
                Write((GMPlayerCardQuery)value, dest);
                break;
            case 178:
                Write((GMPlayerCardQueryResult)value, dest);
                break;
            case 179:
                Write((GMPlayerDiamondQuery)value, dest);
                break;
            case 180:
                Write((GMPlayerDiamondQueryResult)value, dest);
                break;
            // GMOnePlayerDiamondQueryResult is nested in GMPlayerDiamondQueryResult (180), so it
            // takes the next key, 181. GMOnePlayerAsset at 185 has the same relation to
            // GMPlayerAssetQueryResult at 184.
            case 181:
                Write((GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult)value, dest);
                break;
            // EPlayerAssetType at 182 goes through the same cast-and-write path as the message
            // types around it, with its own Write overload.
            case 182:
                Write((EPlayerAssetType)value, dest);
                break;
            case 183:
                Write((GMPlayerAssetQuery)value, dest);
                break;
            case 184:
                Write((GMPlayerAssetQueryResult)value, dest);
                break;
            case 185:
                Write((GMPlayerAssetQueryResult.GMOnePlayerAsset)value, dest);
                break;
            case 186:
                Write((GMPlatformAccountQuery)value, dest);
                break;
            case 187:
                Write((GMPlatformAccountQueryResult)value, dest);
                break;
            // Keys 188 to 192 cover the SCYellowBattle player record, activity info, player info,
            // one notice and notices types.
            case 188:
                Write((SCYellowBattlePlayerRecord)value, dest);
                break;
            case 189:
                Write((SCYellowBattleActivityInfo)value, dest);
                break;
            case 190:
                Write((SCYellowBattlePlayerInfo)value, dest);
                break;
            case 191:
                Write((SCYellowBattleOneNotice)value, dest);
                break;
            case 192:
                Write((SCYellowBattleNotices)value, dest);
                break;
            // ChatItem and ChatMsg take 193 and 194. SingleCard, CardAttr and CSCharActive follow
            // at 195 to 197.
            case 193:
                Write((ChatItem)value, dest);
                break;
            case 194:
                Write((ChatMsg)value, dest);
                break;
            case 195:
                Write((SingleCard)value, dest);
                break;
            case 196:
                Write((CardAttr)value, dest);
                break;
            case 197:
                Write((CSCharActive)value, dest);
                break;
            // Keys 198 to 203 cover position, recharge-back, LunaCard and gift package types.
            // SCGiftPackgeAsset at 203 is spelled as declared and is separate from GiftPackageReq
            // at 419.
            case 198:
                Write((SCPositionAsset)value, dest);
                break;
            case 199:
                Write((SCRechargeBackAsset)value, dest);
                break;
            case 200:
                Write((SCLunaCardData)value, dest);
                break;
            case 201:
                Write((SCLunaCardAsset)value, dest);
                break;
            case 202:
                Write((SCGiftPackageItem)value, dest);
                break;
            case 203:
                Write((SCGiftPackgeAsset)value, dest);
                break;
            // RepeatBattleResult and RepeatBattleResultList take 204 and 205.
            // RepeatChallengeResult and its list at 266 and 267 are separate types.
            case 204:
                Write((RepeatBattleResult)value, dest);
                break;
            case 205:
                Write((RepeatBattleResultList)value, dest);
                break;
            // The guild types start at 206. GuildApplicantInfo, GuildDetailInfo, GuildMemberInfo
            // and GuildNewsInfo come first, then SCGuildList at 210.
            case 206:
                Write((GuildApplicantInfo)value, dest);
                break;
            case 207:
                Write((GuildDetailInfo)value, dest);
                break;
            case 208:
                Write((GuildMemberInfo)value, dest);
                break;
            case 209:
                Write((GuildNewsInfo)value, dest);
                break;
            case 210:
                Write((SCGuildList)value, dest);
                break;
            // Several CSReq types are followed by an SC type of the matching name, such as
            // CSReqCreateGuild at 211 with SCCreateGuild at 212. Not every one has such a partner:
            // CSReqPassGuildApplicant at 223 and CSReqKickoffGuildMember at 227 do not.
            case 211:
                Write((CSReqCreateGuild)value, dest);
                break;
            case 212:
                Write((SCCreateGuild)value, dest);
                break;
            case 213:
                Write((CSReqApplyGuild)value, dest);
                break;
            case 214:
                Write((SCApplyGuild)value, dest);
                break;
            case 215:
                Write((SCGuildBaseInfo)value, dest);
                break;
            case 216:
                Write((SCReqGuildMemberList)value, dest);
                break;
            case 217:
                Write((CSReqDonateToGuild)value, dest);
                break;
            case 218:
                Write((SCDonateToGuild)value, dest);
                break;
            case 219:
                Write((SCQuitGuild)value, dest);
                break;
            case 220:
                Write((CSReqModifyGuildDesc)value, dest);
                break;
            case 221:
                Write((SCModifyGuildDesc)value, dest);
                break;
            case 222:
                Write((SCDismissGuild)value, dest);
                break;
            case 223:
                Write((CSReqPassGuildApplicant)value, dest);
                break;
            case 224:
                Write((SCGetGuildTech)value, dest);
                break;
            case 225:
                Write((CSReqVisitGuildMember)value, dest);
                break;
            case 226:
                Write((SCVisitGuildMember)value, dest);
                break;
            case 227:
                Write((CSReqKickoffGuildMember)value, dest);
                break;
            case 228:
                Write((CSReqViceMasterTitleChange)value, dest);
                break;
            case 229:
                Write((SCViceMasterTitleChange)value, dest);
                break;
            case 230:
                Write((SCGuildActivityInfo)value, dest);
                break;
            case 231:
                Write((SCGainRewardJubaopen)value, dest);
                break;
            case 232:
                Write((SCReqGuildApplicants)value, dest);
                break;
            case 233:
                Write((SCReqGuildNews)value, dest);
                break;
            // SCGuildMemberInfo at 234 is a different type from GuildMemberInfo at 208. The SC
            // prefix is part of the name, so the two keys reach different overloads.
            case 234:
                Write((SCGuildMemberInfo)value, dest);
                break;
            // Keys 235 to 240 are three CSReq/SC pairs for guild notice, labels and name, each
            // pair on consecutive keys.
            case 235:
                Write((CSReqModifyGuildNotice)value, dest);
                break;
            case 236:
                Write((SCModifyGuildNotice)value, dest);
                break;
            case 237:
                Write((CSReqModifyGuildLabels)value, dest);
                break;
            case 238:
                Write((SCModifyGuildLabels)value, dest);
                break;
            case 239:
                Write((CSReqModifyGuildName)value, dest);
                break;
            case 240:
                Write((SCModifyGuildName)value, dest);
                break;
            // Keys 241 to 245 cover the Competitor data, info, team member, team and team info
            // types. Keys 246 and 247 take the GuildHuangjin ranking node and info.
            case 241:
                Write((CompetitorData)value, dest);
                break;
            case 242:
                Write((CompetitorInfo)value, dest);
                break;
            case 243:
                Write((CompetitorTeamMember)value, dest);
                break;
            case 244:
                Write((CompetitorTeam)value, dest);
                break;
            case 245:
                Write((CompetitorTeamInfo)value, dest);
                break;
            case 246:
                Write((GuildHuangjinRankingNode)value, dest);
                break;
            case 247:
                Write((SCGuildHuangjinRankingInfo)value, dest);
                break;
            // Keys 248 to 258 cover the Accredit types, from AccreditCardRequestNode to
            // SCAccreditBatchCompleteEvents, including the event request and notify types.
            case 248:
                Write((AccreditCardRequestNode)value, dest);
                break;
            case 249:
                Write((CSReqAccreditCard)value, dest);
                break;
            case 250:
                Write((AccreditCardNode)value, dest);
                break;
            case 251:
                Write((AccreditMapNode)value, dest);
                break;
            case 252:
                Write((SCAccreditCardInfo)value, dest);
                break;
            case 253:
                Write((CSReqCompleteEvent)value, dest);
                break;
            case 254:
                Write((SCNotifyEventShow)value, dest);
                break;
            case 255:
                Write((CSReqGetCompleteEventRewards)value, dest);
                break;
            case 256:
                Write((SCAccreditEventList)value, dest);
                break;
            case 257:
                Write((AccreditBatchRewardUnit)value, dest);
                break;
            case 258:
                Write((SCAccreditBatchCompleteEvents)value, dest);
                break;
            // Keys 259 to 265 cover card transfer and blood ranking types. SCHammerBeat at 264
            // sits inside that run.
            case 259:
                Write((SCCardTransferInfo)value, dest);
                break;
            case 260:
                Write((SCTransferCardToBlood)value, dest);
                break;
            case 261:
                Write((CardTransferBloodRankingNode)value, dest);
                break;
            case 262:
                Write((SCCardTransferBloodRankingList)value, dest);
                break;
            case 263:
                Write((CardTransferBloodNode)value, dest);
                break;
            case 264:
                Write((SCHammerBeat)value, dest);
                break;
            case 265:
                Write((SCCardTransferBloodFeedList)value, dest);
                break;
            case 266:
                Write((RepeatChallengeResult)value, dest);
                break;
            case 267:
                Write((RepeatChallengeResultList)value, dest);
                break;
            // Guild war types run from 268 to 326, starting with the bid types: simple and feed
            // nodes, then SCGetAllGuildWarBidInfo, CSReqBidForGuildWar and SCBidForGuildWar.
            case 268:
                Write((GuildWarBidSimpleNode)value, dest);
                break;
            case 269:
                Write((GuildWarBidFeedNode)value, dest);
                break;
            case 270:
                Write((SCGetAllGuildWarBidInfo)value, dest);
                break;
            case 271:
                Write((CSReqBidForGuildWar)value, dest);
                break;
            case 272:
                Write((SCBidForGuildWar)value, dest);
                break;
            // The guild war node types at 273 to 280 are matched by GlobalWar types from 342 to
            // 348, but not at a fixed offset. BuildingPlayerNode is 273 and
            // GlobalWarBuildingPlayerNode is 342, a gap of 69, yet BuildingBattlePairNode at 280
            // and GlobalWarBuildingBattlePairNode at 348 are 68 apart.
            case 273:
                Write((BuildingPlayerNode)value, dest);
                break;
            case 274:
                Write((GuildWarPlayerState)value, dest);
                break;
            case 275:
                Write((GuildWarGuildSimpleInfo)value, dest);
                break;
            case 276:
                Write((GuildWarPairNode)value, dest);
                break;
            case 277:
                Write((BuildingConquereState)value, dest);
                break;
            case 278:
                Write((BuildingStateNode)value, dest);
                break;
            case 279:
                Write((GuildWarGlobalInfo)value, dest);
                break;
            case 280:
                Write((BuildingBattlePairNode)value, dest);
                break;
            case 281:
                Write((GuildWarSingleServerGuilds)value, dest);
                break;
            // Keys 281 to 290 cover the per-server guild lists, global guild info, round pair and
            // master command nodes, and the guild war info and pair info types.
            case 282:
                Write((SCGroupServerGuilds)value, dest);
                break;
            case 283:
                Write((CSReqGlobalGuildInfo)value, dest);
                break;
            case 284:
                Write((SCGlobalGuildInfo)value, dest);
                break;
            case 285:
                Write((GuildWarRoundPairNode)value, dest);
                break;
            case 286:
                Write((GuildWarMasterCmdNode)value, dest);
                break;
            case 287:
                Write((CSReqGuildWarInfo)value, dest);
                break;
            case 288:
                Write((SCGuildWarInfo)value, dest);
                break;
            case 289:
                Write((CSReqGuildWarPairInfo)value, dest);
                break;
            case 290:
                Write((SCGuildWarPairInfo)value, dest);
                break;
            // Keys 291 to 306 cover the battle info, battle result, score, ranking, act, view
            // building and battle feed types of the guild war.
            case 291:
                Write((CSReqGuildWarGuildBattleInfo)value, dest);
                break;
            case 292:
                Write((GuildWarBattleRlt)value, dest);
                break;
            case 293:
                Write((SCGuildWarGuildBattleInfo)value, dest);
                break;
            case 294:
                Write((GuildWarGuildScore)value, dest);
                break;
            case 295:
                Write((SCGuildWarGlobalGuildRanking)value, dest);
                break;
            case 296:
                Write((GuildWarPlayerScore)value, dest);
                break;
            case 297:
                Write((SCGuildWarGlobalPlayerRanking)value, dest);
                break;
            case 298:
                Write((CSReqGuildWarAct)value, dest);
                break;
            case 299:
                Write((SCViewBuilding)value, dest);
                break;
            case 300:
                Write((CSReqGuildWarRoundGuildPlayerRanking)value, dest);
                break;
            case 301:
                Write((SCGuildWarRoundGuildPlayerRanking)value, dest);
                break;
            case 302:
                Write((CSReqGuildWarRoundGlobalPlayerRanking)value, dest);
                break;
            case 303:
                Write((SCGuildWarRoundGlobalPlayerRanking)value, dest);
                break;
            case 304:
                Write((GuildWarBattleFeed)value, dest);
                break;
            case 305:
                Write((CSReqGuildWarBattleFeed)value, dest);
                break;
            case 306:
                Write((SCGuildWarBattleFeed)value, dest);
                break;
            // The SCNotify types at 307 to 312 and the SSNotify types at 316 to 321 come in a
            // different order, so neither key can be worked out from the other.
            // SCNotifyBuildingState 309 maps to SSNotifyBuildingState 316 (7 apart), but
            // SCNotifyPlayerBattle 307 maps to SSNotifyPlayerBattle 319 (12 apart).
            case 307:
                Write((SCNotifyPlayerBattle)value, dest);
                break;
            case 308:
                Write((SCNotifyBuildingConquereState)value, dest);
                break;
            case 309:
                Write((SCNotifyBuildingState)value, dest);
                break;
            case 310:
                Write((SCNotifyGuildWarPlayerState)value, dest);
                break;
            case 311:
                Write((SCNotifyGuildWarStage)value, dest);
                break;
            case 312:
                Write((SCNotifyGuildWarBattleRlt)value, dest);
                break;
            // CSReqGuildWarMasterCmd and SCGuildWarMasterCmd take 313 and 314. The SS types that
            // follow start with SSReqGuildWarAct at 315.
            case 313:
                Write((CSReqGuildWarMasterCmd)value, dest);
                break;
            case 314:
                Write((SCGuildWarMasterCmd)value, dest);
                break;
            case 315:
                Write((SSReqGuildWarAct)value, dest);
                break;
            case 316:
                Write((SSNotifyBuildingState)value, dest);
                break;
            case 317:
                Write((SSNotifyGuildWarPlayerState)value, dest);
                break;
            case 318:
                Write((SSNotifyGuildWarStage)value, dest);
                break;
            case 319:
                Write((SSNotifyPlayerBattle)value, dest);
                break;
            case 320:
                Write((SSNotifyBuildingConquereState)value, dest);
                break;
            case 321:
                Write((SSNotifyGuildWarBattleRlt)value, dest);
                break;
            // GuildWarGuildRanking at 322 sits among the SS types, just before
            // SSNotifyGuildWarRanking at 323.
            case 322:
                Write((GuildWarGuildRanking)value, dest);
                break;
            case 323:
                Write((SSNotifyGuildWarRanking)value, dest);
                break;
            case 324:
                Write((SSNotifyGuildWarBattleFeed)value, dest);
                break;
            // SSReqBuyBattleCount and SSReqClearTiredLayer close the guild war run at 325 and 326.
            // Their GlobalWar counterparts are at 375 and 376.
            case 325:
                Write((SSReqBuyBattleCount)value, dest);
                break;
            case 326:
                Write((SSReqClearTiredLayer)value, dest);
                break;
            // Keys 327 to 341 cover the global war room types: room and member info, room and
            // member lists, preparing rooms, invite list, room notifications, add, kick-off,
            // invite, answer and change-master requests, and the matching types.
            case 327:
                Write((GlobalWarRoomInfo)value, dest);
                break;
            case 328:
                Write((GlobalWarRoomMemberInfo)value, dest);
                break;
            case 329:
                Write((GlobalRoomList)value, dest);
                break;
            case 330:
                Write((SCGlobalGetAllPreparingRooms)value, dest);
                break;
            case 331:
                Write((SCGlobalGetAllInviteList)value, dest);
                break;
            case 332:
                Write((GlobalRoomMemberList)value, dest);
                break;
            case 333:
                Write((SCNotifyGlobalRoomInfo)value, dest);
                break;
            case 334:
                Write((CSReqGlobalAddToRoom)value, dest);
                break;
            case 335:
                Write((CSReqGlobalKickOffFromRoom)value, dest);
                break;
            case 336:
                Write((CSReqGlobalInviteToRoom)value, dest);
                break;
            case 337:
                Write((CSReqGlobalAnswerToEnterRoom)value, dest);
                break;
            case 338:
                Write((CSReqGlobalChangeMaster)value, dest);
                break;
            case 339:
                Write((SSReqGlobalGoMatching)value, dest);
                break;
            case 340:
                Write((SSReqGlobalCancelMatching)value, dest);
                break;
            case 341:
                Write((SSGlobalCancelMatching)value, dest);
                break;
            // Keys 342 to 349 are the GlobalWar node types. GlobalWarRoomSimpleInfo at 344 takes
            // the slot that GuildWarGuildSimpleInfo holds at 275.
            case 342:
                Write((GlobalWarBuildingPlayerNode)value, dest);
                break;
            case 343:
                Write((GlobalWarPlayerState)value, dest);
                break;
            case 344:
                Write((GlobalWarRoomSimpleInfo)value, dest);
                break;
            case 345:
                Write((GlobalWarPairNode)value, dest);
                break;
            case 346:
                Write((GlobalWarBuildingConquereState)value, dest);
                break;
            case 347:
                Write((GlobalWarBuildingStateNode)value, dest);
                break;
            case 348:
                Write((GlobalWarBuildingBattlePairNode)value, dest);
                break;
            case 349:
                Write((GlobalWarMasterCmdNode)value, dest);
                break;
            // Keys 350 to 357 cover global war info, player score and ranking, act, view building
            // and the three battle feed types.
            case 350:
                Write((SCGlobalWarInfo)value, dest);
                break;
            case 351:
                Write((GlobalWarPlayerScore)value, dest);
                break;
            case 352:
                Write((SCGlobalWarPlayerRanking)value, dest);
                break;
            case 353:
                Write((CSReqGlobalWarAct)value, dest);
                break;
            case 354:
                Write((SCGlobalWarViewBuilding)value, dest);
                break;
            case 355:
                Write((GlobalWarBattleFeed)value, dest);
                break;
            case 356:
                Write((CSReqGlobalWarBattleFeed)value, dest);
                break;
            case 357:
                Write((SCGlobalWarBattleFeed)value, dest);
                break;
            // The SCGlobalWarNotify types at 358 to 363 and the SSGlobalWarNotify types at 367 to
            // 374 also differ in order. GlobalWarPlayerBattleRltNode at 372 sits between
            // SSGlobalWarNotifyBuildingConquereState (371) and SSGlobalWarNotifyBattleRlt (373).
            case 358:
                Write((SCGlobalWarNotifyPlayerBattle)value, dest);
                break;
            case 359:
                Write((SCGlobalWarNotifyBuildingConquereState)value, dest);
                break;
            case 360:
                Write((SCGlobalWarNotifyBuildingState)value, dest);
                break;
            case 361:
                Write((SCGlobalWarNotifyPlayerState)value, dest);
                break;
            case 362:
                Write((SCGlobalWarNotifyStage)value, dest);
                break;
            case 363:
                Write((SCGlobalWarNotifyBattleRlt)value, dest);
                break;
            // CSReqGlobalWarMasterCmd and SCGlobalWarMasterCmd take 364 and 365. SSReqGlobalWarAct
            // at 366 starts the global war SS types.
            case 364:
                Write((CSReqGlobalWarMasterCmd)value, dest);
                break;
            case 365:
                Write((SCGlobalWarMasterCmd)value, dest);
                break;
            case 366:
                Write((SSReqGlobalWarAct)value, dest);
                break;
            case 367:
                Write((SSGlobalWarNotifyBuildingState)value, dest);
                break;
            case 368:
                Write((SSGlobalWarNotifyPlayerState)value, dest);
                break;
            case 369:
                Write((SSGlobalWarNotifyStage)value, dest);
                break;
            case 370:
                Write((SSGlobalWarNotifyPlayerBattle)value, dest);
                break;
            case 371:
                Write((SSGlobalWarNotifyBuildingConquereState)value, dest);
                break;
            case 372:
                Write((GlobalWarPlayerBattleRltNode)value, dest);
                break;
            case 373:
                Write((SSGlobalWarNotifyBattleRlt)value, dest);
                break;
            case 374:
                Write((SSGlobalWarNotifyBattleFeed)value, dest);
                break;
            case 375:
                Write((SSReqGlobalWarBuyBattleCount)value, dest);
                break;
            // SSReqGlobalWarCLearTiredLayer at 376 and SSGLobalMaster at 380 are cast with their
            // declared capitalisation. C# names are case-sensitive, so this differs from the
            // casing of SSReqClearTiredLayer at 326.
            case 376:
                Write((SSReqGlobalWarCLearTiredLayer)value, dest);
                break;
            // Keys 377 to 385 cover the auto-state enter and leave notifications, kick-off, master
            // and master command types, the open flag notifications, and the invitable friend
            // list.
            case 377:
                Write((SSNotifyGlobalWarEnterAutoState)value, dest);
                break;
            case 378:
                Write((SSNotifyGlobalWarLeaveAutoState)value, dest);
                break;
            case 379:
                Write((SSNotifyGlobalWarKickOff)value, dest);
                break;
            case 380:
                Write((SSGLobalMaster)value, dest);
                break;
            case 381:
                Write((SSReqGlobalWarMasterCmd)value, dest);
                break;
            case 382:
                Write((SSGlobalWarMasterCmd)value, dest);
                break;
            case 383:
                Write((SCGlobalWarNotifyOpenFlag)value, dest);
                break;
            case 384:
                Write((SSGlobalWarNotifyOpenFlag)value, dest);
                break;
            case 385:
                Write((SCGlobalWarCanInvitedFriendList)value, dest);
                break;
            // Keys 386 to 407 hold the CC types, from CCSelfBRecord through the playback, player,
            // city, team, flag, reward, group, battle, faction and daily event types.
            // CCFactionSamepleInfoList at 405 is cast with its declared spelling.
            case 386:
                Write((CCSelfBRecord)value, dest);
                break;
            case 387:
                Write((CCSelfBRecordList)value, dest);
                break;
            case 388:
                Write((CCPlayerbackAttacker)value, dest);
                break;
            case 389:
                Write((CCPlaybackItem)value, dest);
                break;
            case 390:
                Write((CCPlayback)value, dest);
                break;
            case 391:
                Write((CCPlayer)value, dest);
                break;
            case 392:
                Write((CCCity)value, dest);
                break;
            case 393:
                Write((CCMoveTeam)value, dest);
                break;
            case 394:
                Write((CCGuildFlag)value, dest);
                break;
            case 395:
                Write((CCDisbandTeam)value, dest);
                break;
            case 396:
                Write((CCFinalRewardInfo)value, dest);
                break;
            case 397:
                Write((CCAutoBuyBingli)value, dest);
                break;
            case 398:
                Write((CCRaoxiInfo)value, dest);
                break;
            case 399:
                Write((CCGroupInfo)value, dest);
                break;
            case 400:
                Write((CCGuildFlags)value, dest);
                break;
            case 401:
                Write((CCBattleCreature)value, dest);
                break;
            case 402:
                Write((CCBattleData)value, dest);
                break;
            case 403:
                Write((CCFactionInfo)value, dest);
                break;
            case 404:
                Write((CCFactionSampleInfo)value, dest);
                break;
            case 405:
                Write((CCFactionSamepleInfoList)value, dest);
                break;
            case 406:
                Write((CCDailyEvent)value, dest);
                break;
            case 407:
                Write((CCDailyEventMessage)value, dest);
                break;
            // Keys 408 to 414 cover the guild message types: get, modify, member message node and
            // flag, and CSReqGuildVisitBack.
            case 408:
                Write((SCGetGuildMsg)value, dest);
                break;
            case 409:
                Write((CSReqModifyGuildMsg)value, dest);
                break;
            case 410:
                Write((SCModifyGuildMsg)value, dest);
                break;
            case 411:
                Write((GuildMemberMsgNode)value, dest);
                break;
            case 412:
                Write((SCGetGuildMemberMsg)value, dest);
                break;
            case 413:
                Write((SCGetGuildMsgFlag)value, dest);
                break;
            case 414:
                Write((CSReqGuildVisitBack)value, dest);
                break;
            // Keys 415 to 418 take TrainingBookData, TrainingBookInfo, TrainingCardData and
            // TrainingCardInfo. Keys 419 to 421 take the GiftPackage request, response and
            // buy-count reset types.
            case 415:
                Write((TrainingBookData)value, dest);
                break;
            case 416:
                Write((TrainingBookInfo)value, dest);
                break;
            case 417:
                Write((TrainingCardData)value, dest);
                break;
            case 418:
                Write((TrainingCardInfo)value, dest);
                break;
            case 419:
                Write((GiftPackageReq)value, dest);
                break;
            case 420:
                Write((GiftPackageRsp)value, dest);
                break;
            case 421:
                Write((GiftPackageBuyCountReset)value, dest);
                break;
            // PlayerReturnItem, PlayerReturnMsg and NewPlayerActiMsg take 422 to 424.
            case 422:
                Write((PlayerReturnItem)value, dest);
                break;
            case 423:
                Write((PlayerReturnMsg)value, dest);
                break;
            case 424:
                Write((NewPlayerActiMsg)value, dest);
                break;
            // TroopWarrior, TroopEquip and TroopData take 425 to 427. The four CS troop requests
            // at 428 to 431 sit exactly 4 below their SC types at 432 to 435, so CSSetBattleTroop
            // at 430 pairs with SCSetBattleTroop at 434.
            case 425:
                Write((TroopWarrior)value, dest);
                break;
            case 426:
                Write((TroopEquip)value, dest);
                break;
            case 427:
                Write((TroopData)value, dest);
                break;
            case 428:
                Write((CSLoadBattleTroop)value, dest);
                break;
            case 429:
                Write((CSCopyBattleTroop)value, dest);
                break;
            case 430:
                Write((CSSetBattleTroop)value, dest);
                break;
            case 431:
                Write((CSChangeBattleTroopOrder)value, dest);
                break;
            case 432:
                Write((SCLoadBattleTroop)value, dest);
                break;
            case 433:
                Write((SCCopyBattleTroop)value, dest);
                break;
            case 434:
                Write((SCSetBattleTroop)value, dest);
                break;
            case 435:
                Write((SCChangeBattleTroopOrder)value, dest);
                break;
            // The Topteam bet-chance and like-team types take 436 to 439, each CS type followed by
            // its SC type.
            case 436:
                Write((CSTopteamBuyBetChance)value, dest);
                break;
            case 437:
                Write((SCTopteamBuyBetChance)value, dest);
                break;
            case 438:
                Write((CSTopteamLikeTeam)value, dest);
                break;
            case 439:
                Write((SCTopteamLikeTeam)value, dest);
                break;
            // SCDailySignInfo at 440 comes before SimpleTroop and CSSetSimpleTroop at 441 and 442.
            // The Kungfu player, room and info types follow at 443 to 445.
            case 440:
                Write((SCDailySignInfo)value, dest);
                break;
            case 441:
                Write((SimpleTroop)value, dest);
                break;
            case 442:
                Write((CSSetSimpleTroop)value, dest);
                break;
            case 443:
                Write((KungfuPlayer)value, dest);
                break;
            case 444:
                Write((KungfuRoom)value, dest);
                break;
            case 445:
                Write((SCKungfuInfo)value, dest);
                break;
            // MarketItem, SCSMarket and SCSMarketInfo take 446 to 448.
            case 446:
                Write((MarketItem)value, dest);
                break;
            case 447:
                Write((SCSMarket)value, dest);
                break;
            case 448:
                Write((SCSMarketInfo)value, dest);
                break;
            // The top-level Item at 449 is distinct from the three nested Item types at 113, 115
            // and 117. The unqualified cast here reaches only this one.
            case 449:
                Write((Item)value, dest);
                break;
            case 450:
                Write((ItemBag)value, dest);
                break;
            case 451:
                Write((SCItemAssets)value, dest);
                break;
            // CashGiftBagItem and SCCashGiftBagList take 452 and 453. The battle array, treasure
            // lottery and avatar types follow at 454 to 458.
            case 452:
                Write((CashGiftBagItem)value, dest);
                break;
            case 453:
                Write((SCCashGiftBagList)value, dest);
                break;
            case 454:
                Write((SCBattleArrayInfo)value, dest);
                break;
            case 455:
                Write((SCTreasureLottery)value, dest);
                break;
            case 456:
                Write((SelfAvatar)value, dest);
                break;
            case 457:
                Write((SCAvatarInfo)value, dest);
                break;
            case 458:
                Write((SCAvatarHint)value, dest);
                break;
            // Keys 459 to 466 cover the date room, TopArena record, player and info, and the team
            // member, one team and team info types.
            case 459:
                Write((DateRoom)value, dest);
                break;
            case 460:
                Write((SCDateInfo)value, dest);
                break;
            case 461:
                Write((TopArenaRecord)value, dest);
                break;
            case 462:
                Write((TopArenaPlayer)value, dest);
                break;
            case 463:
                Write((SCTopArena)value, dest);
                break;
            case 464:
                Write((TeamMember)value, dest);
                break;
            case 465:
                Write((OneTeam)value, dest);
                break;
            case 466:
                Write((TeamInfo)value, dest);
                break;
            // Keys 467 to 471 cover BanditInfo, SchoolFieldInfo, SchoolInfo, JigsawItem and
            // JigsawInfo.
            case 467:
                Write((BanditInfo)value, dest);
                break;
            case 468:
                Write((SchoolFieldInfo)value, dest);
                break;
            case 469:
                Write((SchoolInfo)value, dest);
                break;
            case 470:
                Write((JigsawItem)value, dest);
                break;
            case 471:
                Write((JigsawInfo)value, dest);
                break;
            // GameEvents at 472 is the type distinct from GameEvent at 102 and has its own
            // overload.
            case 472:
                Write((GameEvents)value, dest);
                break;
            // MercenaryItem and MercenaryList take 473 and 474, the highest keys. A case added at
            // 475 leaves every existing key as it is, while a case inserted lower down would
            // renumber every key after it.
            case 473:
                Write((MercenaryItem)value, dest);
                break;
            case 474:
                Write((MercenaryList)value, dest);
                // This break leaves the switch, and nothing follows the switch in the method. An
                // unmatched key that falls out of the switch ends the call the same way.
                break;

        } // end of switch
    } // end of Serialize
} // end of sanguoSerializer
