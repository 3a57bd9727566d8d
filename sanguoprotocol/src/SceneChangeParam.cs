namespace sanguoprotocol
{
	/// <summary>
	/// Scene codes. Callers pass the client's ELevel numbers (city maps 2 to 4, battlefields 5 and
	/// 6, guild 7 to 9, cup country 10, disconnection 13), so the codes are those numbers.
	/// </summary>
	public class SceneChangeParam
	{
		public const int SCENE_DEFAULT = 0;
		public const int SCENE_LOGIN = 1;
		public const int SCENE_ENTER = 2;
		public const int SCENE_CITY = 3;
		public const int SCENE_PVE_ENTER = 4;
		public const int SCENE_BATTLE = 5;
		public const int SCENE_PVE_BATTLE = 6;
		public const int SCENE_GUILD_ENTER = 7;
		public const int SCENE_GUILD_CITY = 8;
		public const int SCENE_GUILD_BATTLE = 9;
		public const int SCENE_TOURNAMENTBATTLE = 10;
		public const int SCENE_SEVERPLAYER = 13;
	}
}
