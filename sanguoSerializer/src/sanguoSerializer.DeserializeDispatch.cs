public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Routes one protobuf-net read request to the reader for the requested message type. TypeModel
    /// calls this override with three things: the integer key of a registered type, the instance in
    /// value, and the ProtoReader placed on that message's data. The switch reads no bytes itself.
    /// Each case only chooses which Read overload, or the _182 helper, will consume source, then
    /// hands that call's result back as object.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
        // Every integer from 0 through 474 has exactly one case, 475 in all. Key 182 calls _182
        // and the other 474 call a Read overload. A key must mean the same type here as in the
        // code that hands keys in. Renumbering or swapping two cases would send one message's
        // bytes to another message's reader.
        switch (key) {
        // Putting default first does not change matching, since C# selects a case by label value,
        // not by position. It catches negative keys and any key of 475 or more.
        default:
            // For an unknown key, source is never passed on, so no bytes are consumed and the
            // reader stays where it was. The caller gets null, not an exception.
            return null;
        // Worked key 0: value is cast to point2, then handed with the same reader to the point2
        // overload, and whatever that overload returns comes straight back. If value holds an
        // object of some other type, the cast throws InvalidCastException before a single byte is
        // read.
        case 0:
            // The cast is what picks the overload. C# resolves overloads by the static type of the
            // argument, so value, declared as object, must be converted to the message type for
            // the matching Read to be bound at compile time.
            return Read((sanguoprotocol.point2)value, source);
        case 1:
            return Read((sanguoprotocol.ValuePair)value, source);
        case 2:
            return Read((sanguoprotocol.ValueGroup)value, source);
        case 3:
            return Read((sanguoprotocol.ValueGroupInfo)value, source);
        // Keys 4 and 5 cast to NCSLogin and NSCLogin, names that differ only in letter order. The
        // compiler checks that each named type exists, but not that a key is paired with the right
        // type, so swapping these two would still build.
        case 4:
            return Read((sanguoprotocol.NCSLogin)value, source);
        case 5:
            return Read((sanguoprotocol.NSCLogin)value, source);
        // Keys 6 and 7 follow the pattern every Read case uses: one cast, one call, one return.
        // Because each branch returns, control never reaches the next label, and C# would reject a
        // branch that fell through without a return.
        case 6:
            return Read((sanguoprotocol.NEnterGame)value, source);
        case 7:
            return Read((sanguoprotocol.CSLogout)value, source);
        case 8:
            return Read((sanguoprotocol.SSMultiCastMessage)value, source);
        case 9:
            return Read((sanguoprotocol.SCViewPositionDiffData)value, source);
        // SCViewPlayerRemoveList is key 10 and SCViewPlayerAddList is key 14, with three unrelated
        // types between them. Keys are set case by case rather than derived from the names, so
        // similar names need not get neighbouring keys.
        case 10:
            return Read((sanguoprotocol.SCViewPlayerRemoveList)value, source);
        case 11:
            return Read((sanguoprotocol.RemotePlayerInfo)value, source);
        // ShrinkedCard at 12, OneCard at 28 and SingleCard at 195 are three separate types. Each
        // has its own key and its own overload, and a value of one cannot pass the cast in
        // another's case.
        case 12:
            return Read((sanguoprotocol.ShrinkedCard)value, source);
        case 13:
            return Read((sanguoprotocol.SCRemotePlayerDetailedInfo)value, source);
        case 14:
            return Read((sanguoprotocol.SCViewPlayerAddList)value, source);
        case 15:
            return Read((sanguoprotocol.CSMove)value, source);
        case 16:
            return Read((sanguoprotocol.CSBattle)value, source);
        // Keys 17 to 20 hold SCBattleResult and three types declared inside it or inside its
        // nested types. The outer type comes first, then its inner types in consecutive keys.
        case 17:
            return Read((sanguoprotocol.SCBattleResult)value, source);
        // Action is declared inside SCBattleResult, so the cast must name the enclosing class. A
        // nested type gets its own key and overload exactly as a top-level message does.
        case 18:
            return Read((sanguoprotocol.SCBattleResult.Action)value, source);
        // TargetDetail sits two levels deep, inside Action inside SCBattleResult. The full path is
        // needed to reach it, and its key 19 is separate from the key for Action.
        case 19:
            return Read((sanguoprotocol.SCBattleResult.Action.TargetDetail)value, source);
        // Frame is a second type nested directly in SCBattleResult. Keys 18 and 20 both belong to
        // SCBattleResult's inner types, but each has its own overload.
        case 20:
            return Read((sanguoprotocol.SCBattleResult.Frame)value, source);
        case 21:
            return Read((sanguoprotocol.SCDataUser)value, source);
        case 22:
            return Read((sanguoprotocol.SCDataLevels)value, source);
        case 23:
            return Read((sanguoprotocol.SCDataSoldiresTech)value, source);
        // OneSoldireTech is nested in SCDataSoldiresTech and takes key 24, right after its outer
        // type at 23. The cast names the outer class, because the short name alone is not in scope
        // here.
        case 24:
            return Read((sanguoprotocol.SCDataSoldiresTech.OneSoldireTech)value, source);
        case 25:
            return Read((sanguoprotocol.CSTechClean)value, source);
        case 26:
            return Read((sanguoprotocol.SCDataTroops)value, source);
        // Key 27 repeats that layout for OneTroop, which is nested in SCDataTroops at key 26. The
        // inner type's key immediately follows the outer one.
        case 27:
            return Read((sanguoprotocol.SCDataTroops.OneTroop)value, source);
        case 28:
            return Read((sanguoprotocol.OneCard)value, source);
        case 29:
            return Read((sanguoprotocol.SCDataCards)value, source);
        case 30:
            return Read((sanguoprotocol.OneMagicWeapon)value, source);
        case 31:
            return Read((sanguoprotocol.SCDataMagicWeapons)value, source);
        case 32:
            return Read((sanguoprotocol.GlobalPlayer)value, source);
        case 33:
            return Read((sanguoprotocol.SCTopItem)value, source);
        case 34:
            return Read((sanguoprotocol.SCTopList)value, source);
        case 35:
            return Read((sanguoprotocol.CSTroopsBuzhenInfo)value, source);
        // vector2, nested in CSTroopsBuzhenInfo, is a different type from point2 at key 0. Even if
        // their fields looked alike, an instance of one fails the cast in the other's case, so the
        // two keys cannot stand in for each other.
        case 36:
            return Read((sanguoprotocol.CSTroopsBuzhenInfo.vector2)value, source);
        case 37:
            return Read((sanguoprotocol.CSTroopsSetSkillPriority)value, source);
        case 38:
            return Read((sanguoprotocol.CSTroopsRoleChanged)value, source);
        case 39:
            return Read((sanguoprotocol.CSHeartBeat)value, source);
        case 40:
            return Read((sanguoprotocol.CSTaskFinished)value, source);
        case 41:
            return Read((sanguoprotocol.SCDataMyTasks)value, source);
        case 42:
            return Read((sanguoprotocol.CSSoldireTechUpgrade)value, source);
        case 43:
            return Read((sanguoprotocol.SCDataMyAssets)value, source);
        case 44:
            return Read((sanguoprotocol.CSCardDecompose)value, source);
        case 45:
            return Read((sanguoprotocol.CSCardUpgrade)value, source);
        case 46:
            return Read((sanguoprotocol.CSCardAdvanced)value, source);
        case 47:
            return Read((sanguoprotocol.SCCardAdvSuccessResult)value, source);
        case 48:
            return Read((sanguoprotocol.CSLotteryCard)value, source);
        case 49:
            return Read((sanguoprotocol.SCLotteryCard)value, source);
        case 50:
            return Read((sanguoprotocol.CSReqMixerLottery)value, source);
        case 51:
            return Read((sanguoprotocol.CSReqSheetLottery)value, source);
        case 52:
            return Read((sanguoprotocol.SCSheetLottery)value, source);
        case 53:
            return Read((sanguoprotocol.SCHolidayInfo)value, source);
        case 54:
            return Read((sanguoprotocol.SCHolidayGiftBoxInfo)value, source);
        // C# type names are case-sensitive, so the cast must spell stGoods exactly as declared,
        // with its lowercase start. A different casing would name a different, or missing, type.
        case 55:
            return Read((sanguoprotocol.stGoods)value, source);
        case 56:
            return Read((sanguoprotocol.SCNormalRewardInfo)value, source);
        case 57:
            return Read((sanguoprotocol.CSCardSmritiRequest)value, source);
        case 58:
            return Read((sanguoprotocol.CSCardAdvStarRequest)value, source);
        case 59:
            return Read((sanguoprotocol.CSCardCompoundRequest)value, source);
        case 60:
            return Read((sanguoprotocol.CSCreateChar)value, source);
        case 61:
            return Read((sanguoprotocol.SCCreateCharResult)value, source);
        case 62:
            return Read((sanguoprotocol.CSPickFirstCard)value, source);
        case 63:
            return Read((sanguoprotocol.CSReqShopBuy)value, source);
        case 64:
            return Read((sanguoprotocol.SCShopCardData)value, source);
        case 65:
            return Read((sanguoprotocol.SCRechargeReward)value, source);
        case 66:
            return Read((sanguoprotocol.SCDataGuide)value, source);
        case 67:
            return Read((sanguoprotocol.CSFinishGuide)value, source);
        case 68:
            return Read((sanguoprotocol.SCTuituRewardAsset)value, source);
        case 69:
            return Read((sanguoprotocol.CSDailyFreeDiamond)value, source);
        case 70:
            return Read((sanguoprotocol.CSAdventureRequest)value, source);
        case 71:
            return Read((sanguoprotocol.SCAdventureResult)value, source);
        case 72:
            return Read((sanguoprotocol.SCTimeAdventureInit)value, source);
        // OneTimeAdventure is nested in SCTimeAdventureInit at key 73. SCOneTimeAdventure, at key
        // 75, is nested in SCAdventureArchive. Each cast names its own enclosing class, so
        // swapping these keys would make the casts fail for non-null values.
        case 73:
            return Read((sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure)value, source);
        case 74:
            return Read((sanguoprotocol.SCAdventureArchive)value, source);
        // Key 75 sits right after its outer type SCAdventureArchive at 74. This matches the
        // outer-then-inner order used at 72 and 73.
        case 75:
            return Read((sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure)value, source);
        case 76:
            return Read((sanguoprotocol.CSOpenResUnit)value, source);
        case 77:
            return Read((sanguoprotocol.CSHarvestResUnit)value, source);
        case 78:
            return Read((sanguoprotocol.CSSetResUnitAttribute)value, source);
        case 79:
            return Read((sanguoprotocol.ResTaskCard)value, source);
        case 80:
            return Read((sanguoprotocol.ResTask)value, source);
        case 81:
            return Read((sanguoprotocol.CSStartResTask)value, source);
        case 82:
            return Read((sanguoprotocol.CSFinishResTask)value, source);
        case 83:
            return Read((sanguoprotocol.CSRefreshResTask)value, source);
        case 84:
            return Read((sanguoprotocol.SCResourceProduceAsset)value, source);
        // ResUnit is reached only through SCResourceProduceAsset, key 84. Its own key 85 lets it
        // be read on its own path like any top-level message.
        case 85:
            return Read((sanguoprotocol.SCResourceProduceAsset.ResUnit)value, source);
        case 86:
            return Read((sanguoprotocol.LimitAsset)value, source);
        case 87:
            return Read((sanguoprotocol.EnemyItem)value, source);
        case 88:
            return Read((sanguoprotocol.EnemyAsset)value, source);
        case 89:
            return Read((sanguoprotocol.SSResProduceEnemyMsg)value, source);
        case 90:
            return Read((sanguoprotocol.ReservedDataAsset)value, source);
        case 91:
            return Read((sanguoprotocol.ChallengeDataNode)value, source);
        case 92:
            return Read((sanguoprotocol.ChallengeDataAsset)value, source);
        case 93:
            return Read((sanguoprotocol.CSChallengeIndex)value, source);
        case 94:
            return Read((sanguoprotocol.CSPvPFindTarget)value, source);
        case 95:
            return Read((sanguoprotocol.SCPVPBattleRankInfo)value, source);
        case 96:
            return Read((sanguoprotocol.SPvPWarriorInfo)value, source);
        case 97:
            return Read((sanguoprotocol.SCPvpPlunderInfo)value, source);
        case 98:
            return Read((sanguoprotocol.SCPvPInfo)value, source);
        case 99:
            return Read((sanguoprotocol.CSStartPvP)value, source);
        // Worked keys 100 and 101: key 100 casts to SSRemoteBattleReq and key 101 to
        // SSRemoteBattleRsp. A non-null SSRemoteBattleReq arriving with key 101 fails the
        // SSRemoteBattleRsp cast with InvalidCastException instead of being read.
        case 100:
            return Read((sanguoprotocol.SSRemoteBattleReq)value, source);
        case 101:
            return Read((sanguoprotocol.SSRemoteBattleRsp)value, source);
        // GameEvent here and GameEvents at key 472 are separate types with keys 370 apart. Adding
        // an s to a name gives neither a key nor an overload in common.
        case 102:
            return Read((sanguoprotocol.GameEvent)value, source);
        case 103:
            return Read((sanguoprotocol.WarriorDesc)value, source);
        case 104:
            return Read((sanguoprotocol.EquipGrowth)value, source);
        case 105:
            return Read((sanguoprotocol.EquipDesc)value, source);
        case 106:
            return Read((sanguoprotocol.DamageParams)value, source);
        case 107:
            return Read((sanguoprotocol.SkillDesc)value, source);
        case 108:
            return Read((sanguoprotocol.SkillDescList)value, source);
        // Every type in this switch is written with its full sanguoprotocol path. A short name
        // such as Path therefore cannot bind to a like-named type from another namespace, whatever
        // using directives are in force.
        case 109:
            return Read((sanguoprotocol.Path)value, source);
        case 110:
            return Read((sanguoprotocol.PathList)value, source);
        case 111:
            return Read((sanguoprotocol.MiliRestraint)value, source);
        case 112:
            return Read((sanguoprotocol.SpecialAttack)value, source);
        // Keys 113, 115 and 117 all cast to a type named Item, nested in SpecialAttack, Zhanfa and
        // SkillCastQueue respectively. Only the enclosing class tells them apart, and the
        // top-level sanguoprotocol.Item at key 449 is a fourth, separate type.
        case 113:
            return Read((sanguoprotocol.SpecialAttack.Item)value, source);
        case 114:
            return Read((sanguoprotocol.Zhanfa)value, source);
        case 115:
            return Read((sanguoprotocol.Zhanfa.Item)value, source);
        // Zhanfa.Item at 115 follows Zhanfa at 114, in the same outer-then-inner order as key 113
        // after SpecialAttack at 112.
        case 116:
            return Read((sanguoprotocol.SkillCastQueue)value, source);
        case 117:
            return Read((sanguoprotocol.SkillCastQueue.Item)value, source);
        // SkillCastQueue.Item at key 117 completes the third outer-and-inner pair in a row.
        case 118:
            return Read((sanguoprotocol.TechRestraint)value, source);
        case 119:
            return Read((sanguoprotocol.BattleTroop)value, source);
        case 120:
            return Read((sanguoprotocol.BattleData)value, source);
        case 121:
            return Read((sanguoprotocol.EquipmentAssetData)value, source);
        case 122:
            return Read((sanguoprotocol.EquipmentAsset)value, source);
        case 123:
            return Read((sanguoprotocol.EquipmentDeployData)value, source);
        case 124:
            return Read((sanguoprotocol.EquipmentDeployAsset)value, source);
        case 125:
            return Read((sanguoprotocol.EquipmentActivityData)value, source);
        case 126:
            return Read((sanguoprotocol.EquipmentActivityAsset)value, source);
        case 127:
            return Read((sanguoprotocol.EquipmentResourceAsset)value, source);
        case 128:
            return Read((sanguoprotocol.TroopAbstract)value, source);
        case 129:
            return Read((sanguoprotocol.BattleAbstract)value, source);
        case 130:
            return Read((sanguoprotocol.PVPRegister)value, source);
        case 131:
            return Read((sanguoprotocol.BattleInfo)value, source);
        case 132:
            return Read((sanguoprotocol.GlobalPVPBattleBase)value, source);
        case 133:
            return Read((sanguoprotocol.PVPBattlePlunderInfo)value, source);
        case 134:
            return Read((sanguoprotocol.GlobalPVPBattleInfo)value, source);
        case 135:
            return Read((sanguoprotocol.GlobalPVPBattleResult)value, source);
        case 136:
            return Read((sanguoprotocol.CSReqBuyGoods)value, source);
        case 137:
            return Read((sanguoprotocol.SCRltBuyGoods)value, source);
        // Key 138 casts to GMCommand, while the other types whose names begin with GM start at key
        // 167. Key ranges are not set aside by name prefix, so a type's key cannot be inferred
        // from its name.
        case 138:
            return Read((sanguoprotocol.GMCommand)value, source);
        case 139:
            return Read((sanguoprotocol.ActivityPlayerData)value, source);
        case 140:
            return Read((sanguoprotocol.ActivityAsset)value, source);
        case 141:
            return Read((sanguoprotocol.AccumulationActivityPlayerData)value, source);
        case 142:
            return Read((sanguoprotocol.AccumulationActivityAsset)value, source);
        case 143:
            return Read((sanguoprotocol.ActivityInfoData)value, source);
        case 144:
            return Read((sanguoprotocol.ActivityInfo)value, source);
        case 145:
            return Read((sanguoprotocol.OneAttachment)value, source);
        case 146:
            return Read((sanguoprotocol.MailForm)value, source);
        case 147:
            return Read((sanguoprotocol.OneMailAsset)value, source);
        case 148:
            return Read((sanguoprotocol.MailAssets)value, source);
        case 149:
            return Read((sanguoprotocol.MailData)value, source);
        case 150:
            return Read((sanguoprotocol.MailDataList)value, source);
        case 151:
            return Read((sanguoprotocol.MailRewards)value, source);
        case 152:
            return Read((sanguoprotocol.FriendData)value, source);
        // The cast must use the type names exactly as declared, FriendAesst here and InviteAesst
        // at key 155. Any other spelling names a type the compiler cannot find, and the case will
        // not build.
        case 153:
            return Read((sanguoprotocol.FriendAesst)value, source);
        case 154:
            return Read((sanguoprotocol.FriendReqList)value, source);
        case 155:
            return Read((sanguoprotocol.InviteAesst)value, source);
        case 156:
            return Read((sanguoprotocol.ArenaTarget)value, source);
        case 157:
            return Read((sanguoprotocol.ArenaAsset)value, source);
        case 158:
            return Read((sanguoprotocol.ArenaBattleInfo)value, source);
        case 159:
            return Read((sanguoprotocol.ArenaTotalRankData)value, source);
        case 160:
            return Read((sanguoprotocol.ArenaTotalRank)value, source);
        case 161:
            return Read((sanguoprotocol.RuneLevelBattleInfo)value, source);
        case 162:
            return Read((sanguoprotocol.RuneLevelInfo)value, source);
        case 163:
            return Read((sanguoprotocol.RuneLevelShowInfo)value, source);
        case 164:
            return Read((sanguoprotocol.ClientInfo)value, source);
        case 165:
            return Read((sanguoprotocol.ClientIdentifyInfo)value, source);
        case 166:
            return Read((sanguoprotocol.IdentifyInfo)value, source);
        case 167:
            return Read((sanguoprotocol.GMLoginRequest)value, source);
        case 168:
            return Read((sanguoprotocol.GMCharSet)value, source);
        case 169:
            return Read((sanguoprotocol.GMLoginResult)value, source);
        case 170:
            return Read((sanguoprotocol.GMClientUpdateRequest)value, source);
        case 171:
            return Read((sanguoprotocol.GMServerUpdateResult)value, source);
        case 172:
            return Read((sanguoprotocol.GameConnectGMRequest)value, source);
        case 173:
            return Read((sanguoprotocol.GMMailFileCreate)value, source);
        case 174:
            return Read((sanguoprotocol.GMMailFileData)value, source);
        case 175:
            return Read((sanguoprotocol.GMMailFileEnd)value, source);
        case 176:
            return Read((sanguoprotocol.GMDealResult)value, source);
        case 177:
            return Read((sanguoprotocol.GMPlayerCardQuery)value, source);
        case 178:
            return Read((sanguoprotocol.GMPlayerCardQueryResult)value, source);
        case 179:
            return Read((sanguoprotocol.GMPlayerDiamondQuery)value, source);
        case 180:
            return Read((sanguoprotocol.GMPlayerDiamondQueryResult)value, source);
        // GMOnePlayerDiamondQueryResult is nested in GMPlayerDiamondQueryResult, which is key 180.
        // Its cast needs the full outer path, as at key 19.
        case 181:
            return Read((sanguoprotocol.GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult)value, source);
        // Key 182 is the EPlayerAssetType enum, read through _182.
        case 182:
            // This is the one case that passes value without casting it. Any check on value's type
            // is left to _182, which also receives source, and its result is returned unchanged.
            return _182(value, source);
        case 183:
            // Key 183 returns to the cast-and-Read pattern. The keys just before and after 182 use
            // ordinary overloads, so the special handling covers one key only.
            return Read((sanguoprotocol.GMPlayerAssetQuery)value, source);
        case 184:
            return Read((sanguoprotocol.GMPlayerAssetQueryResult)value, source);
        case 185:
            // GMOnePlayerAsset is nested in GMPlayerAssetQueryResult, key 184. It follows the
            // outer-then-inner order used at keys 180 and 181.
            return Read((sanguoprotocol.GMPlayerAssetQueryResult.GMOnePlayerAsset)value, source);
        case 186:
            return Read((sanguoprotocol.GMPlatformAccountQuery)value, source);
        case 187:
            return Read((sanguoprotocol.GMPlatformAccountQueryResult)value, source);
        case 188:
            return Read((sanguoprotocol.SCYellowBattlePlayerRecord)value, source);
        case 189:
            return Read((sanguoprotocol.SCYellowBattleActivityInfo)value, source);
        case 190:
            return Read((sanguoprotocol.SCYellowBattlePlayerInfo)value, source);
        case 191:
            return Read((sanguoprotocol.SCYellowBattleOneNotice)value, source);
        case 192:
            return Read((sanguoprotocol.SCYellowBattleNotices)value, source);
        case 193:
            return Read((sanguoprotocol.ChatItem)value, source);
        case 194:
            return Read((sanguoprotocol.ChatMsg)value, source);
        case 195:
            return Read((sanguoprotocol.SingleCard)value, source);
        case 196:
            return Read((sanguoprotocol.CardAttr)value, source);
        case 197:
            return Read((sanguoprotocol.CSCharActive)value, source);
        case 198:
            return Read((sanguoprotocol.SCPositionAsset)value, source);
        case 199:
            return Read((sanguoprotocol.SCRechargeBackAsset)value, source);
        case 200:
            return Read((sanguoprotocol.SCLunaCardData)value, source);
        case 201:
            return Read((sanguoprotocol.SCLunaCardAsset)value, source);
        case 202:
            return Read((sanguoprotocol.SCGiftPackageItem)value, source);
        case 203:
            return Read((sanguoprotocol.SCGiftPackgeAsset)value, source);
        case 204:
            return Read((sanguoprotocol.RepeatBattleResult)value, source);
        case 205:
            return Read((sanguoprotocol.RepeatBattleResultList)value, source);
        case 206:
            return Read((sanguoprotocol.GuildApplicantInfo)value, source);
        case 207:
            return Read((sanguoprotocol.GuildDetailInfo)value, source);
        case 208:
            // GuildMemberInfo at 208 and SCGuildMemberInfo at 234 are distinct types, each with
            // its own overload. A GuildMemberInfo instance sent with key 234 fails the cast there.
            return Read((sanguoprotocol.GuildMemberInfo)value, source);
        case 209:
            return Read((sanguoprotocol.GuildNewsInfo)value, source);
        case 210:
            return Read((sanguoprotocol.SCGuildList)value, source);
        case 211:
            return Read((sanguoprotocol.CSReqCreateGuild)value, source);
        case 212:
            return Read((sanguoprotocol.SCCreateGuild)value, source);
        case 213:
            return Read((sanguoprotocol.CSReqApplyGuild)value, source);
        case 214:
            return Read((sanguoprotocol.SCApplyGuild)value, source);
        case 215:
            return Read((sanguoprotocol.SCGuildBaseInfo)value, source);
        case 216:
            return Read((sanguoprotocol.SCReqGuildMemberList)value, source);
        case 217:
            return Read((sanguoprotocol.CSReqDonateToGuild)value, source);
        case 218:
            return Read((sanguoprotocol.SCDonateToGuild)value, source);
        case 219:
            return Read((sanguoprotocol.SCQuitGuild)value, source);
        case 220:
            return Read((sanguoprotocol.CSReqModifyGuildDesc)value, source);
        case 221:
            return Read((sanguoprotocol.SCModifyGuildDesc)value, source);
        case 222:
            return Read((sanguoprotocol.SCDismissGuild)value, source);
        case 223:
            return Read((sanguoprotocol.CSReqPassGuildApplicant)value, source);
        case 224:
            return Read((sanguoprotocol.SCGetGuildTech)value, source);
        case 225:
            return Read((sanguoprotocol.CSReqVisitGuildMember)value, source);
        case 226:
            return Read((sanguoprotocol.SCVisitGuildMember)value, source);
        case 227:
            return Read((sanguoprotocol.CSReqKickoffGuildMember)value, source);
        case 228:
            return Read((sanguoprotocol.CSReqViceMasterTitleChange)value, source);
        case 229:
            return Read((sanguoprotocol.SCViceMasterTitleChange)value, source);
        case 230:
            return Read((sanguoprotocol.SCGuildActivityInfo)value, source);
        case 231:
            return Read((sanguoprotocol.SCGainRewardJubaopen)value, source);
        case 232:
            return Read((sanguoprotocol.SCReqGuildApplicants)value, source);
        case 233:
            return Read((sanguoprotocol.SCReqGuildNews)value, source);
        case 234:
            return Read((sanguoprotocol.SCGuildMemberInfo)value, source);
        case 235:
            return Read((sanguoprotocol.CSReqModifyGuildNotice)value, source);
        case 236:
            return Read((sanguoprotocol.SCModifyGuildNotice)value, source);
        case 237:
            return Read((sanguoprotocol.CSReqModifyGuildLabels)value, source);
        case 238:
            return Read((sanguoprotocol.SCModifyGuildLabels)value, source);
        case 239:
            return Read((sanguoprotocol.CSReqModifyGuildName)value, source);
        case 240:
            // CSReqModifyGuildName at 239 and SCModifyGuildName at 240 are separate types. Every
            // such pair needs both of its cases; dropping one would send that key to default and
            // return null.
            return Read((sanguoprotocol.SCModifyGuildName)value, source);
        case 241:
            return Read((sanguoprotocol.CompetitorData)value, source);
        case 242:
            return Read((sanguoprotocol.CompetitorInfo)value, source);
        case 243:
            return Read((sanguoprotocol.CompetitorTeamMember)value, source);
        case 244:
            return Read((sanguoprotocol.CompetitorTeam)value, source);
        case 245:
            return Read((sanguoprotocol.CompetitorTeamInfo)value, source);
        case 246:
            return Read((sanguoprotocol.GuildHuangjinRankingNode)value, source);
        case 247:
            return Read((sanguoprotocol.SCGuildHuangjinRankingInfo)value, source);
        case 248:
            return Read((sanguoprotocol.AccreditCardRequestNode)value, source);
        case 249:
            return Read((sanguoprotocol.CSReqAccreditCard)value, source);
        case 250:
            return Read((sanguoprotocol.AccreditCardNode)value, source);
        case 251:
            return Read((sanguoprotocol.AccreditMapNode)value, source);
        case 252:
            return Read((sanguoprotocol.SCAccreditCardInfo)value, source);
        case 253:
            return Read((sanguoprotocol.CSReqCompleteEvent)value, source);
        case 254:
            return Read((sanguoprotocol.SCNotifyEventShow)value, source);
        case 255:
            return Read((sanguoprotocol.CSReqGetCompleteEventRewards)value, source);
        case 256:
            return Read((sanguoprotocol.SCAccreditEventList)value, source);
        case 257:
            return Read((sanguoprotocol.AccreditBatchRewardUnit)value, source);
        case 258:
            return Read((sanguoprotocol.SCAccreditBatchCompleteEvents)value, source);
        case 259:
            return Read((sanguoprotocol.SCCardTransferInfo)value, source);
        case 260:
            return Read((sanguoprotocol.SCTransferCardToBlood)value, source);
        case 261:
            return Read((sanguoprotocol.CardTransferBloodRankingNode)value, source);
        case 262:
            return Read((sanguoprotocol.SCCardTransferBloodRankingList)value, source);
        case 263:
            return Read((sanguoprotocol.CardTransferBloodNode)value, source);
        case 264:
            return Read((sanguoprotocol.SCHammerBeat)value, source);
        case 265:
            return Read((sanguoprotocol.SCCardTransferBloodFeedList)value, source);
        case 266:
            return Read((sanguoprotocol.RepeatChallengeResult)value, source);
        case 267:
            return Read((sanguoprotocol.RepeatChallengeResultList)value, source);
        case 268:
            return Read((sanguoprotocol.GuildWarBidSimpleNode)value, source);
        case 269:
            return Read((sanguoprotocol.GuildWarBidFeedNode)value, source);
        case 270:
            return Read((sanguoprotocol.SCGetAllGuildWarBidInfo)value, source);
        case 271:
            return Read((sanguoprotocol.CSReqBidForGuildWar)value, source);
        case 272:
            return Read((sanguoprotocol.SCBidForGuildWar)value, source);
        case 273:
            return Read((sanguoprotocol.BuildingPlayerNode)value, source);
        case 274:
            return Read((sanguoprotocol.GuildWarPlayerState)value, source);
        case 275:
            return Read((sanguoprotocol.GuildWarGuildSimpleInfo)value, source);
        case 276:
            return Read((sanguoprotocol.GuildWarPairNode)value, source);
        case 277:
            return Read((sanguoprotocol.BuildingConquereState)value, source);
        case 278:
            return Read((sanguoprotocol.BuildingStateNode)value, source);
        case 279:
            return Read((sanguoprotocol.GuildWarGlobalInfo)value, source);
        case 280:
            return Read((sanguoprotocol.BuildingBattlePairNode)value, source);
        case 281:
            return Read((sanguoprotocol.GuildWarSingleServerGuilds)value, source);
        case 282:
            return Read((sanguoprotocol.SCGroupServerGuilds)value, source);
        case 283:
            return Read((sanguoprotocol.CSReqGlobalGuildInfo)value, source);
        case 284:
            return Read((sanguoprotocol.SCGlobalGuildInfo)value, source);
        case 285:
            return Read((sanguoprotocol.GuildWarRoundPairNode)value, source);
        case 286:
            return Read((sanguoprotocol.GuildWarMasterCmdNode)value, source);
        case 287:
            return Read((sanguoprotocol.CSReqGuildWarInfo)value, source);
        case 288:
            return Read((sanguoprotocol.SCGuildWarInfo)value, source);
        case 289:
            return Read((sanguoprotocol.CSReqGuildWarPairInfo)value, source);
        case 290:
            return Read((sanguoprotocol.SCGuildWarPairInfo)value, source);
        case 291:
            return Read((sanguoprotocol.CSReqGuildWarGuildBattleInfo)value, source);
        case 292:
            return Read((sanguoprotocol.GuildWarBattleRlt)value, source);
        case 293:
            return Read((sanguoprotocol.SCGuildWarGuildBattleInfo)value, source);
        case 294:
            return Read((sanguoprotocol.GuildWarGuildScore)value, source);
        case 295:
            return Read((sanguoprotocol.SCGuildWarGlobalGuildRanking)value, source);
        case 296:
            return Read((sanguoprotocol.GuildWarPlayerScore)value, source);
        case 297:
            return Read((sanguoprotocol.SCGuildWarGlobalPlayerRanking)value, source);
        case 298:
            return Read((sanguoprotocol.CSReqGuildWarAct)value, source);
        case 299:
            return Read((sanguoprotocol.SCViewBuilding)value, source);
        case 300:
            return Read((sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking)value, source);
        case 301:
            return Read((sanguoprotocol.SCGuildWarRoundGuildPlayerRanking)value, source);
        case 302:
            return Read((sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking)value, source);
        case 303:
            return Read((sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking)value, source);
        case 304:
            return Read((sanguoprotocol.GuildWarBattleFeed)value, source);
        case 305:
            return Read((sanguoprotocol.CSReqGuildWarBattleFeed)value, source);
        case 306:
            return Read((sanguoprotocol.SCGuildWarBattleFeed)value, source);
        case 307:
            return Read((sanguoprotocol.SCNotifyPlayerBattle)value, source);
        case 308:
            return Read((sanguoprotocol.SCNotifyBuildingConquereState)value, source);
        case 309:
            return Read((sanguoprotocol.SCNotifyBuildingState)value, source);
        case 310:
            return Read((sanguoprotocol.SCNotifyGuildWarPlayerState)value, source);
        case 311:
            return Read((sanguoprotocol.SCNotifyGuildWarStage)value, source);
        case 312:
            return Read((sanguoprotocol.SCNotifyGuildWarBattleRlt)value, source);
        case 313:
            return Read((sanguoprotocol.CSReqGuildWarMasterCmd)value, source);
        case 314:
            return Read((sanguoprotocol.SCGuildWarMasterCmd)value, source);
        case 315:
            return Read((sanguoprotocol.SSReqGuildWarAct)value, source);
        case 316:
            return Read((sanguoprotocol.SSNotifyBuildingState)value, source);
        case 317:
            return Read((sanguoprotocol.SSNotifyGuildWarPlayerState)value, source);
        case 318:
            return Read((sanguoprotocol.SSNotifyGuildWarStage)value, source);
        case 319:
            return Read((sanguoprotocol.SSNotifyPlayerBattle)value, source);
        case 320:
            return Read((sanguoprotocol.SSNotifyBuildingConquereState)value, source);
        case 321:
            return Read((sanguoprotocol.SSNotifyGuildWarBattleRlt)value, source);
        case 322:
            return Read((sanguoprotocol.GuildWarGuildRanking)value, source);
        case 323:
            return Read((sanguoprotocol.SSNotifyGuildWarRanking)value, source);
        case 324:
            return Read((sanguoprotocol.SSNotifyGuildWarBattleFeed)value, source);
        case 325:
            return Read((sanguoprotocol.SSReqBuyBattleCount)value, source);
        case 326:
            // SSReqClearTiredLayer at 326 is unrelated to SSReqGlobalWarCLearTiredLayer at 376.
            // Each cast names its own exact type, so neither key can read the other's message.
            return Read((sanguoprotocol.SSReqClearTiredLayer)value, source);
        case 327:
            return Read((sanguoprotocol.GlobalWarRoomInfo)value, source);
        case 328:
            return Read((sanguoprotocol.GlobalWarRoomMemberInfo)value, source);
        case 329:
            return Read((sanguoprotocol.GlobalRoomList)value, source);
        case 330:
            return Read((sanguoprotocol.SCGlobalGetAllPreparingRooms)value, source);
        case 331:
            return Read((sanguoprotocol.SCGlobalGetAllInviteList)value, source);
        case 332:
            return Read((sanguoprotocol.GlobalRoomMemberList)value, source);
        case 333:
            return Read((sanguoprotocol.SCNotifyGlobalRoomInfo)value, source);
        case 334:
            return Read((sanguoprotocol.CSReqGlobalAddToRoom)value, source);
        case 335:
            return Read((sanguoprotocol.CSReqGlobalKickOffFromRoom)value, source);
        case 336:
            return Read((sanguoprotocol.CSReqGlobalInviteToRoom)value, source);
        case 337:
            return Read((sanguoprotocol.CSReqGlobalAnswerToEnterRoom)value, source);
        case 338:
            return Read((sanguoprotocol.CSReqGlobalChangeMaster)value, source);
        case 339:
            return Read((sanguoprotocol.SSReqGlobalGoMatching)value, source);
        case 340:
            // SSReqGlobalCancelMatching at 340 and SSGlobalCancelMatching at 341 differ only by
            // Req. Worked swap: a non-null SSGlobalCancelMatching passed with key 340 throws
            // InvalidCastException at the cast, before source is touched.
            return Read((sanguoprotocol.SSReqGlobalCancelMatching)value, source);
        case 341:
            return Read((sanguoprotocol.SSGlobalCancelMatching)value, source);
        case 342:
            return Read((sanguoprotocol.GlobalWarBuildingPlayerNode)value, source);
        case 343:
            return Read((sanguoprotocol.GlobalWarPlayerState)value, source);
        case 344:
            return Read((sanguoprotocol.GlobalWarRoomSimpleInfo)value, source);
        case 345:
            return Read((sanguoprotocol.GlobalWarPairNode)value, source);
        case 346:
            return Read((sanguoprotocol.GlobalWarBuildingConquereState)value, source);
        case 347:
            return Read((sanguoprotocol.GlobalWarBuildingStateNode)value, source);
        case 348:
            return Read((sanguoprotocol.GlobalWarBuildingBattlePairNode)value, source);
        case 349:
            return Read((sanguoprotocol.GlobalWarMasterCmdNode)value, source);
        case 350:
            return Read((sanguoprotocol.SCGlobalWarInfo)value, source);
        case 351:
            return Read((sanguoprotocol.GlobalWarPlayerScore)value, source);
        case 352:
            return Read((sanguoprotocol.SCGlobalWarPlayerRanking)value, source);
        case 353:
            return Read((sanguoprotocol.CSReqGlobalWarAct)value, source);
        case 354:
            return Read((sanguoprotocol.SCGlobalWarViewBuilding)value, source);
        case 355:
            return Read((sanguoprotocol.GlobalWarBattleFeed)value, source);
        case 356:
            return Read((sanguoprotocol.CSReqGlobalWarBattleFeed)value, source);
        case 357:
            return Read((sanguoprotocol.SCGlobalWarBattleFeed)value, source);
        case 358:
            return Read((sanguoprotocol.SCGlobalWarNotifyPlayerBattle)value, source);
        case 359:
            return Read((sanguoprotocol.SCGlobalWarNotifyBuildingConquereState)value, source);
        case 360:
            return Read((sanguoprotocol.SCGlobalWarNotifyBuildingState)value, source);
        case 361:
            return Read((sanguoprotocol.SCGlobalWarNotifyPlayerState)value, source);
        case 362:
            return Read((sanguoprotocol.SCGlobalWarNotifyStage)value, source);
        case 363:
            return Read((sanguoprotocol.SCGlobalWarNotifyBattleRlt)value, source);
        case 364:
            return Read((sanguoprotocol.CSReqGlobalWarMasterCmd)value, source);
        case 365:
            return Read((sanguoprotocol.SCGlobalWarMasterCmd)value, source);
        case 366:
            return Read((sanguoprotocol.SSReqGlobalWarAct)value, source);
        case 367:
            return Read((sanguoprotocol.SSGlobalWarNotifyBuildingState)value, source);
        case 368:
            return Read((sanguoprotocol.SSGlobalWarNotifyPlayerState)value, source);
        case 369:
            return Read((sanguoprotocol.SSGlobalWarNotifyStage)value, source);
        case 370:
            return Read((sanguoprotocol.SSGlobalWarNotifyPlayerBattle)value, source);
        case 371:
            return Read((sanguoprotocol.SSGlobalWarNotifyBuildingConquereState)value, source);
        case 372:
            return Read((sanguoprotocol.GlobalWarPlayerBattleRltNode)value, source);
        case 373:
            return Read((sanguoprotocol.SSGlobalWarNotifyBattleRlt)value, source);
        case 374:
            return Read((sanguoprotocol.SSGlobalWarNotifyBattleFeed)value, source);
        case 375:
            return Read((sanguoprotocol.SSReqGlobalWarBuyBattleCount)value, source);
        case 376:
            return Read((sanguoprotocol.SSReqGlobalWarCLearTiredLayer)value, source);
        case 377:
            return Read((sanguoprotocol.SSNotifyGlobalWarEnterAutoState)value, source);
        case 378:
            return Read((sanguoprotocol.SSNotifyGlobalWarLeaveAutoState)value, source);
        case 379:
            return Read((sanguoprotocol.SSNotifyGlobalWarKickOff)value, source);
        case 380:
            // SSGLobalMaster is cast exactly as spelled, with its capital L. Because identifiers
            // are case-sensitive, that spelling is the only one that binds to the declared type.
            return Read((sanguoprotocol.SSGLobalMaster)value, source);
        case 381:
            return Read((sanguoprotocol.SSReqGlobalWarMasterCmd)value, source);
        case 382:
            return Read((sanguoprotocol.SSGlobalWarMasterCmd)value, source);
        case 383:
            return Read((sanguoprotocol.SCGlobalWarNotifyOpenFlag)value, source);
        case 384:
            return Read((sanguoprotocol.SSGlobalWarNotifyOpenFlag)value, source);
        case 385:
            return Read((sanguoprotocol.SCGlobalWarCanInvitedFriendList)value, source);
        case 386:
            return Read((sanguoprotocol.CCSelfBRecord)value, source);
        case 387:
            return Read((sanguoprotocol.CCSelfBRecordList)value, source);
        case 388:
            return Read((sanguoprotocol.CCPlayerbackAttacker)value, source);
        case 389:
            return Read((sanguoprotocol.CCPlaybackItem)value, source);
        case 390:
            return Read((sanguoprotocol.CCPlayback)value, source);
        case 391:
            return Read((sanguoprotocol.CCPlayer)value, source);
        case 392:
            return Read((sanguoprotocol.CCCity)value, source);
        case 393:
            return Read((sanguoprotocol.CCMoveTeam)value, source);
        case 394:
            return Read((sanguoprotocol.CCGuildFlag)value, source);
        case 395:
            return Read((sanguoprotocol.CCDisbandTeam)value, source);
        case 396:
            return Read((sanguoprotocol.CCFinalRewardInfo)value, source);
        case 397:
            return Read((sanguoprotocol.CCAutoBuyBingli)value, source);
        case 398:
            return Read((sanguoprotocol.CCRaoxiInfo)value, source);
        case 399:
            return Read((sanguoprotocol.CCGroupInfo)value, source);
        case 400:
            return Read((sanguoprotocol.CCGuildFlags)value, source);
        case 401:
            return Read((sanguoprotocol.CCBattleCreature)value, source);
        case 402:
            return Read((sanguoprotocol.CCBattleData)value, source);
        case 403:
            return Read((sanguoprotocol.CCFactionInfo)value, source);
        case 404:
            return Read((sanguoprotocol.CCFactionSampleInfo)value, source);
        case 405:
            // CCFactionSampleInfo at 404 and CCFactionSamepleInfoList at 405 are separate types
            // with separate overloads. Each name must match its declaration letter for letter.
            return Read((sanguoprotocol.CCFactionSamepleInfoList)value, source);
        case 406:
            return Read((sanguoprotocol.CCDailyEvent)value, source);
        case 407:
            return Read((sanguoprotocol.CCDailyEventMessage)value, source);
        case 408:
            return Read((sanguoprotocol.SCGetGuildMsg)value, source);
        case 409:
            return Read((sanguoprotocol.CSReqModifyGuildMsg)value, source);
        case 410:
            return Read((sanguoprotocol.SCModifyGuildMsg)value, source);
        case 411:
            return Read((sanguoprotocol.GuildMemberMsgNode)value, source);
        case 412:
            return Read((sanguoprotocol.SCGetGuildMemberMsg)value, source);
        case 413:
            return Read((sanguoprotocol.SCGetGuildMsgFlag)value, source);
        case 414:
            return Read((sanguoprotocol.CSReqGuildVisitBack)value, source);
        case 415:
            return Read((sanguoprotocol.TrainingBookData)value, source);
        case 416:
            return Read((sanguoprotocol.TrainingBookInfo)value, source);
        case 417:
            return Read((sanguoprotocol.TrainingCardData)value, source);
        case 418:
            return Read((sanguoprotocol.TrainingCardInfo)value, source);
        case 419:
            return Read((sanguoprotocol.GiftPackageReq)value, source);
        case 420:
            return Read((sanguoprotocol.GiftPackageRsp)value, source);
        case 421:
            return Read((sanguoprotocol.GiftPackageBuyCountReset)value, source);
        case 422:
            return Read((sanguoprotocol.PlayerReturnItem)value, source);
        case 423:
            return Read((sanguoprotocol.PlayerReturnMsg)value, source);
        case 424:
            return Read((sanguoprotocol.NewPlayerActiMsg)value, source);
        case 425:
            return Read((sanguoprotocol.TroopWarrior)value, source);
        case 426:
            return Read((sanguoprotocol.TroopEquip)value, source);
        case 427:
            return Read((sanguoprotocol.TroopData)value, source);
        case 428:
            return Read((sanguoprotocol.CSLoadBattleTroop)value, source);
        case 429:
            return Read((sanguoprotocol.CSCopyBattleTroop)value, source);
        case 430:
            return Read((sanguoprotocol.CSSetBattleTroop)value, source);
        case 431:
            return Read((sanguoprotocol.CSChangeBattleTroopOrder)value, source);
        case 432:
            return Read((sanguoprotocol.SCLoadBattleTroop)value, source);
        case 433:
            return Read((sanguoprotocol.SCCopyBattleTroop)value, source);
        case 434:
            return Read((sanguoprotocol.SCSetBattleTroop)value, source);
        case 435:
            return Read((sanguoprotocol.SCChangeBattleTroopOrder)value, source);
        case 436:
            return Read((sanguoprotocol.CSTopteamBuyBetChance)value, source);
        case 437:
            return Read((sanguoprotocol.SCTopteamBuyBetChance)value, source);
        case 438:
            return Read((sanguoprotocol.CSTopteamLikeTeam)value, source);
        case 439:
            return Read((sanguoprotocol.SCTopteamLikeTeam)value, source);
        case 440:
            return Read((sanguoprotocol.SCDailySignInfo)value, source);
        case 441:
            return Read((sanguoprotocol.SimpleTroop)value, source);
        case 442:
            return Read((sanguoprotocol.CSSetSimpleTroop)value, source);
        case 443:
            return Read((sanguoprotocol.KungfuPlayer)value, source);
        case 444:
            return Read((sanguoprotocol.KungfuRoom)value, source);
        case 445:
            return Read((sanguoprotocol.SCKungfuInfo)value, source);
        case 446:
            return Read((sanguoprotocol.MarketItem)value, source);
        case 447:
            return Read((sanguoprotocol.SCSMarket)value, source);
        case 448:
            return Read((sanguoprotocol.SCSMarketInfo)value, source);
        case 449:
            // This is the top-level sanguoprotocol.Item, not any of the nested Item types at 113,
            // 115 or 117. An instance of those nested types fails the cast here.
            return Read((sanguoprotocol.Item)value, source);
        case 450:
            return Read((sanguoprotocol.ItemBag)value, source);
        case 451:
            return Read((sanguoprotocol.SCItemAssets)value, source);
        case 452:
            return Read((sanguoprotocol.CashGiftBagItem)value, source);
        case 453:
            return Read((sanguoprotocol.SCCashGiftBagList)value, source);
        case 454:
            return Read((sanguoprotocol.SCBattleArrayInfo)value, source);
        case 455:
            return Read((sanguoprotocol.SCTreasureLottery)value, source);
        case 456:
            return Read((sanguoprotocol.SelfAvatar)value, source);
        case 457:
            return Read((sanguoprotocol.SCAvatarInfo)value, source);
        case 458:
            return Read((sanguoprotocol.SCAvatarHint)value, source);
        case 459:
            return Read((sanguoprotocol.DateRoom)value, source);
        case 460:
            return Read((sanguoprotocol.SCDateInfo)value, source);
        case 461:
            return Read((sanguoprotocol.TopArenaRecord)value, source);
        case 462:
            return Read((sanguoprotocol.TopArenaPlayer)value, source);
        case 463:
            return Read((sanguoprotocol.SCTopArena)value, source);
        case 464:
            return Read((sanguoprotocol.TeamMember)value, source);
        case 465:
            return Read((sanguoprotocol.OneTeam)value, source);
        case 466:
            return Read((sanguoprotocol.TeamInfo)value, source);
        case 467:
            return Read((sanguoprotocol.BanditInfo)value, source);
        case 468:
            return Read((sanguoprotocol.SchoolFieldInfo)value, source);
        case 469:
            return Read((sanguoprotocol.SchoolInfo)value, source);
        case 470:
            return Read((sanguoprotocol.JigsawItem)value, source);
        case 471:
            return Read((sanguoprotocol.JigsawInfo)value, source);
        case 472:
            // GameEvents takes key 472, far from GameEvent at 102. A type registered late gets a
            // high key no matter which existing type its name resembles.
            return Read((sanguoprotocol.GameEvents)value, source);
        case 473:
            return Read((sanguoprotocol.MercenaryItem)value, source);
        case 474:
            // Key 474 is the highest handled here. Any key from 475 upward falls to default and
            // returns null without reading, so a newly keyed type also needs its own case in this
            // switch with the matching number.
            return Read((sanguoprotocol.MercenaryList)value, source);
        }
    }
}
