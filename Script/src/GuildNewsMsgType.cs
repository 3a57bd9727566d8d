enum GuildNewsMsgType
{
    /// <summary>
    /// Guild news kinds with implicit values from 0 to 9.
    /// </summary>
    GUILD_NEWS_MEMBER_DONATE,       //公会成员捐赠
    GUILD_NEWS_GUILD_UPGRADE,       //公会升级
    GUILD_NEWS_RANK_IMPROVE,        //玩家排名提升
    GUILD_NEWS_BE_VICE_MASTER,      //成为副会长
    GUILD_NEWS_HUANGJIN_RANK,       //黄巾排行榜上榜
    GUILD_NEWS_GUILD_WAR_STATE,     //公会战胜负状态
    GUILD_NEWS_ENTRY_DONATE,        //资源储藏点捐赠
    GUILD_NEWS_ENTRY_JUBAOPEN,      //资源储藏点投资、领取积宝盆
    GUILD_NEWS_GUILD_WAR_ENTRY_RETURN,  //公会战资源储藏点资源返回
    GUILD_NEWS_MASTER_AUTO_TRANS,   //会长自动转让
}
