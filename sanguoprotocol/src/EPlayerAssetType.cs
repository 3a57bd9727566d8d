//玩家属性ID定义
namespace sanguoprotocol
{
    /// <summary>
    /// 玩家属性类型
    /// </summary>
	public enum EPlayerAssetType
	{
		/// <summary>
		/// 名字
		/// </summary>
		PAT_PLAYER_NAME = 1,
		/// <summary>
		/// 钻石
		/// </summary>
		PAT_PLAYER_DIAMOND = 2, 
		/// <summary>
		/// 将魂值
		/// </summary>
		PAT_PLAYER_CARD_SOUL = 3, 
		/// <summary>
		/// 行动力
		/// </summary>
		PAT_PLAYER_MILI_ORDER = 4,

		/// <summary>
		/// 科技
		/// </summary>
		PAT_PLAYER_TECH_POWER = 5,

		/// <summary>
		/// 竞技场等级
		/// </summary>
		PAT_PLAYER_ARENA_LEVEL = 6,

		/// <summary>
		/// 历史最高战力
		/// </summary>
		PAT_PLAYER_MAX_ZHANLI = 7,

		/// <summary>
		/// 最近一次登录时间
		/// </summary>
		PAT_PLAYER_LAST_LOGIN = 8,

		/// <summary>
		/// 最近一次注销时间
		/// </summary>
		PAT_PLAYER_LAST_LOGOUT = 9,

		/// <summary>
		/// 设备信息
		/// </summary>
		PAT_PLAYER_DEVICE_INFO = 10,

		/// <summary>
		/// 创建角色时间 - 服务器
		/// </summary>
		PAT_CREATE_TIME = 11,
	}
}
