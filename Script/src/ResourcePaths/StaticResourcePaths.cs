/*
 * Gathers string constants into seven classes that have no behaviour, grouped by kind of asset.
 * The constants are full slash-separated paths, folder prefixes ending in a slash, or bare names.
 * Nothing here is computed: code that needs an asset reads a constant, and some constants give a
 * full path only when a bare name is appended to a folder prefix from the same class. Values
 * marked const are copied into calling code at compile time, while the static readonly and plain
 * static fields are read when used.
 */
namespace ResourcePaths
{
	/// <summary>
	/// Every value except GIFT_BOX ends in _prefab, and each is a bare name with no folder.
	/// </summary>
	public class NPCName
	{
		public const string NPC_HANXIANDI = "hanxiandi_prefab";
		public const string NPC_ZHANGRANG = "zhangrang_prefab";
		public const string NPC_HETUI = "hetui_prefab";
		public const string NPC_WANGWEIFENG = "wangweifeng_prefab";
		public const string NPC_WANGYUYAN = "wangyuyan_prefab";//剧情npc  王语嫣
		public const string NPC_PORTALFX = "PortalFx_prefab";
		public const string NPC_ROBOT = "robot_prefab";//机器人npc -- 爱知
		public const string NPC_SHANGREN = "shangren_prefab";
		public const string NPC_HETAIHOU = "hetaihou_prefab";
		public const string GIFT_BOX = "Item_GiftBox";
	}

	public class AnimationPath
	{
		/// <summary>
		/// Ends in a slash so that a name can be appended: GUILD_BATTLE_ANIM_PATH +
		/// GUILD_BATTLE_START_RED gives Animation/Ghz/Cam_guild_battle_start_red.
		/// </summary>
		public const string GUILD_BATTLE_ANIM_PATH = "Animation/Ghz/";
		public const string GUILD_BATTLE_START_RED = "Cam_guild_battle_start_red";
		public const string GUILD_BATTLE_START_BLUE = "Cam_guild_battle_start_blue";
		public const string GUILD_TO_GLOBAL_VIEW_RED = "Cam_to_global_view_red";
		public const string GUILD_TO_GLOBAL_VIEW_BLUE = "Cam_to_global_view_blue";
		public const string GUILD_TO_GLOBAL_VIEW2_RED = "Cam_to_global_view2_red";
		public const string GUILD_TO_GLOBAL_VIEW2_BLUE = "Cam_to_global_view2_blue";
		/// <summary>
		/// The soldier entries are bare clip names, not paths. Several share a value: ATTACK,
		/// HAND_ATTACK and TOUSHI_ANIM_ATTACK_NAME are all attack1, and LONG_DIST_ATTACK and
		/// THROW_STONE are both attack2. Changing one of these strings does not change the others.
		/// </summary>
		public const string SOLDIER_ANIM_IDLE_NAME = "idle2";
		public const string SOLDIER_ANIM_ATTACK_NAME = "attack1";
		public const string SOLDIER_ANIM_HAND_ATTACK_NAME = "attack1";
		public const string SOLDIER_ANIM_LONG_DIST_ATTACK_NAME = "attack2";
		public const string SOLDIER_ANIM_THROW_STONE = "attack2";
		public const string SOLDIER_ANIM_MOVE_NAME = "run";
		public const string SOLDIER_ANIM_DIE_NAME = "die";
		public const string SOLDIER_ANIM_CLIMB_UP_NAME = "climbup";
		public const string TOUSHI_ANIM_ATTACK_NAME = "attack1";

		#region Anim cupcountry
		
		/// <summary>
		/// The wall clips are declared in sequence, each hit followed by the idle clip of the next
		/// state: idle1, hit1, idle2, hit2, idle3, hit3, idle4, then die. Here idle2 has the same
		/// text as SOLDIER_ANIM_IDLE_NAME.
		/// </summary>
		public const string CHENGQIANG_IDLE = "idle1";
		public const string CHENGQIANG_HIT_1 = "hit1";
		public const string CHENGQIANG_DAMAGE_STATE_1 = "idle2";
		public const string CHENGQIANG_HIT_2 = "hit2";
		public const string CHENGQIANG_DAMAGE_STATE_2 = "idle3";
		public const string CHENGQIANG_HIT_3 = "hit3";
		public const string CHENGQIANG_DAMAGE_STATE_3 = "idle4";
		public const string CHENGQIANG_DIE = "die";

		/// <summary>
		/// Unlike the wall and soldier names, these four carry a UI_ prefix, and none has a folder.
		/// </summary>
		public const string TRAININGBOOK_SHOW = "UI_BookShow_Animation";
		public const string TRAININGBOOK_HIDE = "UI_BookHide_Animation";
		public const string TRAININGBOOK_IDLE = "UI_TrainingBookStore_Texture_book_idle0";
		public const string TRAININGBOOK_NUM = "UI_Trainingbook_Num";
		#endregion
		
	}

	public class FXPath
	{
		/// <summary>
		/// A folder prefix ending in a slash. The GUILD_ names after it have no folder, so joining
		/// them gives, for example, Effect/Ghz/fx_cloud_01.
		/// </summary>
		public const string GUILD_BATTLE_FX_PATH = "Effect/Ghz/";
		public const string GUILD_BATTLE_START_FX_RED = "fx_cloud_01";
		public const string GUILD_BATTLE_START_FX_BLUE = "fx_cloud_03";
		public const string GUILD_TO_GLOBAL_FX = "fx_cloud_02";
		public const string GUILD_SOLDIER_SMOKE_FX = "Fx_RunSmoke_001";
		public const string GUILD_SOLDIER_BUFF_FX = "SkillFxStrengthenState_Prefab";
		public const string GUILD_SELECT_FX1 = "Fx_xuanzhong_01";
		public const string GUILD_SELECT_FX2 = "Fx_xuanzhong_02";
		public const string GUILD_CHANGE_FX_RED = "Fx_zhanling_Red";
		public const string GUILD_CHANGE_FX_BLUE = "Fx_zhanling_Blue";
		public const string GUILD_FX_ROUND_MY = "Fx_MyRound_001";
		public const string GUILD_FX_MEET_ENEMY = "Fx_yudi_001";
		public const string GUILD_FX_FOCUS = "Fx_jijie_01";
		public const string GUILD_FX_STAY = "Fx_zhucheng_001";
		/// <summary>
		/// The fire effects come in three sizes, each with an _01 variant named CITY and an _02
		/// variant named VILLAGE.
		/// </summary>
		public const string GUILD_FIRE_FX_CITY_BIG = "FX_CityFire_Big_01";
		public const string GUILD_FIRE_FX_VILLAGE_BIG = "FX_CityFire_Big_02";
		public const string GUILD_FIRE_FX_CITY_MID = "FX_CityFire_Mid_01";
		public const string GUILD_FIRE_FX_VILLAGE_MID = "FX_CityFire_Mid_02";
		public const string GUILD_FIRE_FX_CITY_SMALL = "FX_CityFire_Small_01";
		public const string GUILD_FIRE_FX_VILLAGE_SMALL = "FX_CityFire_Small_02";

		/// <summary>
		/// A second folder prefix: Effect/Battle/ + fx_qiangtou gives Effect/Battle/fx_qiangtou.
		/// </summary>
		public const string BATTLE_FX_PATH = "Effect/Battle/";
		public const string BATTLE_FX_GUANSHE_ZI = "fx_guanshe_zi";
		public const string BATTLE_FX_JIANLUAN_ZI = "fx_jianluan_zi";
		public const string BATTLE_FX_QIANGTOU = "fx_qiangtou";
		public const string BATTLE_FX_QIANGJI_ZI = "fx_qiangji_zi";
		public const string BATTLE_FX_ZHANPO_ZI = "fx_zhanpo_zi";
		public const string BATTLE_FX_QIBING_QIANGTOU = "fx_qibing_qiangtou";
		public const string BATTLE_FX_YINGJI_ZI = "fx_yingji_zi";
		public const string BATTLE_FX_TUJI_ZI = "fx_tuji_zi";
		public const string BATTLE_FX_CHONGFENG_ZI = "fx_chongfeng_zi";
		public const string BATTLE_FX_TRAP_ZI = "fx_xianjing_zi";
		public const string BATTLE_FX_JI_KUI = "fx_jikui_zi";
		//   来自将魂的技能FX
		public const string JIANGHUN_TYPE_FX_ZHUQUE = ""; //支援
		public const string JIANGHUN_TYPE_FX_XUANWU = ""; //防御
		public const string JIANGHUN_TYPE_FX_QINGLONG = ""; //攻击
		public const string JIANGHUN_TYPE_FX_BAIHU = ""; //破袭

		//   战争纪事
		public const string ZZGF_FX_DESTORY = "Effect/Zzgf/Fx_QX_Die_prefab";
		/// <summary>
		/// Like ZZGF_FX_DESTORY above, these values already hold their folder, Effect/Zzgf/, so
		/// joining them to a prefix would repeat the folder.
		/// </summary>
		public const string ZZGF_TOUSHI_TRAIL = "Effect/Zzgf/Fx_toushi_Trail";
		public const string ZZGF_TOUSHI_HIT = "Effect/Zzgf/Fx_toushiche_Hit";

		#region Fx sp
		/// <summary>
		/// Effect/Guozhan/ + Fx_Wall_broken gives Effect/Guozhan/Fx_Wall_broken.
		/// </summary>
		public const string CUPCOUNTRY_FX_PATH = "Effect/Guozhan/";
		public const string CUPCOUNTRY_FX_STONE = "Fx_Gz_TouShi_001";
		public const string CUPCOUNTRY_FX_TOUSHI_TRAIL = "Fx_TouShi_Trail_01";
		public const string CUPCOUNTRY_FX_WALL_BROKEN = "Fx_Wall_broken";
		public const string CUPCOUNTRY_FX_TOUSHI_FURY_BROKEN = "Fx_Toushi_Broken_prefab";
		public const string CUPCOUNTRY_FX_TOUSHI_HIT_WALL = "Fx_TouShi_Hit_002_01";
		public const string CUPCOUNTRY_FX_TOUSHI_HIT_GROUND = "Fx_TouShi_Hit_001";
		public const string CUPCOUNTRY_FX_ARROW_RAIN = "Fx_ArrowRain_Prefab";
		public const string CUPCOUNTRY_FX_MOVE_TRAIL = "Fx_QX_MoveTrail_001";
		
		/// <summary>
		/// Already a full path under the same folder as CUPCOUNTRY_FX_PATH, so joining it to that
		/// prefix would repeat the folder.
		/// </summary>
		public const string CUPCOUNTRY_FX_BEATTACKED = "Effect/Guozhan/Fx_UI_DynamicTips";
		
		#endregion
	}

	public class UIPath
	{
		public const string GUILD_BATTLE_UI_PATH = "";
		/// <summary>
		/// The GUILD_ entries from here on are full paths under UI/ and need no prefix.
		/// </summary>
		public const string GUILD_UI_PATH_NAME = "UI/UI_GuildWar_PlayerName_Bar_Prefab";
		public const string GUILD_STATE_ICON_FIGHT = "UI/GuildWar/icon_startfight_tex";
		public const string GUILD_STATE_ICON_MOVE = "UI/GuildWar/icon_walking_tex";
		public const string GUILD_STATE_ICON_DEFANE = "UI/GuildWar/icon_zhushou_tex";
		public const string GUILD_STATE_ICON_FIGHT_CITY = "UI/GuildWar/icon_zhanling_tex";
		public const string GUILD_STATE_START_FIGHT_CITY = "UI/GuildWar/icon_notice01_tex";
		public const string GUILD_STATE_START_MOVE = "UI/GuildWar/icon_notice02_tex";
		public const string GUILD_STATE_START_DEFANE = "UI/GuildWar/icon_notice03_tex";

		#region UI cupcountry
		
		/// <summary>
		/// The cup country UI entries are also full paths under UI/.
		/// </summary>
		public const string CUP_COUNTRY_UI = "UI/UI_CupCountry_Prefab";
		public const string CUP_COUNTRY_READY_UI = "UI/UI_CupCountry_Ready";
		public const string CUP_COUNTRY_END_UI = "UI/UI_CupCountry_End";
		public const string CUP_COUNTRY_BATTLE_FINISH_UI = "UI/UI_CupCountry_BattleFinish_Prefab";
		public const string CUP_COUNTRY_PAYTIP = "UI/UI_CupCountry_Tip";
		public const string CUP_COUNTRY_DEAD = "UI/UI_CupCountry_DieOut_Perfab";
		#endregion
		
	}

	public class TexturePath
	{
		/// <summary>
		/// The first two values are bare names, while FLAG and the two CITYITEM textures carry full
		/// folders. The two BAR names are bare again.
		/// </summary>
		public const string CUPCOUNTRY_SOLDIER_RED = "soldiers_red_3";
		public const string CUPCOUNTRY_SOLDIER_BLUE = "soldiers_blue_1";
		public const string CUPCOUNTRY_FLAG = "Guozhan/flag/CupCountryFlag";
		public const string CUPCOUNTRY_CITYITEM_FEDERATION = "UI/WorldWar/CityItem/bg_troops_01_tex";
		public const string CUPCOUNTRY_CITYITEM_ENEMY = "UI/WorldWar/CityItem/bg_troops_02_tex";
		public const string CUPCOUNTRY_CITYITEM_BAR_FEDERATION = "ProgressBarFg_troops";
		public const string CUPCOUNTRY_CITYITEM_BAR_ENEMY = "ProgressBarFg_troops02";
		public const string CUPCOUNTRY_OTHERDEAD = "UI/Event/Event07_Tex";
		public const string CUPCOUNTRY_YOUDEAD   = "UI/Event/Event08_Tex";
		/// <summary>
		/// Declared static readonly rather than const, so its value is read at run time instead of
		/// being copied into callers.
		/// </summary>
		public static readonly string CUP_COUNTRY_FACTION_ICON = "UI/WorldWar/faction/faction";
		/// <summary>
		/// Three entries, parallel by index with CUP_COUNTRY_QIXIELIGHTICON: index 0 gives
		/// icon_car01_tex here and icon_car01light_tex there. Both arrays must keep the same length
		/// and order. readonly fixes the array reference but not its elements.
		/// </summary>
		public static readonly string[] CUP_COUNTRY_QIXIEICON = 
		{
			"UI/WorldWar/icon_car01_tex",
			"UI/WorldWar/icon_car02_tex",
			"UI/WorldWar/icon_car03_tex"};
		public static readonly string[] CUP_COUNTRY_QIXIELIGHTICON = 
		{
			"UI/WorldWar/icon_car01light_tex",
			"UI/WorldWar/icon_car02light_tex",
			"UI/WorldWar/icon_car03light_tex"};

		public const string BUZHEN_SEL_TEX = "Battlefield/shade_tex";
		public const string BUZHEN_GRID_TEX = "Battlefield/shade_01_tex";

		/// <summary>
		/// Ends in a slash, so it is a folder prefix rather than a texture name.
		/// </summary>
		public const string PLAYER_IMPOSTERSHADOW_PATH = "Players/";
	}

	public class ModelPath
	{
		/// <summary>
		/// Model/Ghz/ + guide_line gives Model/Ghz/guide_line.
		/// </summary>
		public const string GUILD_BATTLE_MODEL_PATH = "Model/Ghz/";
		public const string GUILD_GUIDELINE = "guide_line";
		public const string GUILD_QIBING = "qibing_1_prefab";
		/// <summary>
		/// Guozhan/ + qiangbing gives Guozhan/qiangbing. CUP_COUNTRY_ROBBER and the FOCUSEVENT,
		/// SHANZEI and KING prefabs below already include that folder.
		/// </summary>
		public const string CUPCOUNTRY_BATTLE_MODEL_PATH = "Guozhan/";
		public const string CUPCOUNTRY_BATTLE_QIANGBING_NAME = "qiangbing";
		public const string CUPCOUNTRY_BATTLE_QIBING_NAME = "qibing";
		public const string CUPCOUNTRY_BATTLE_GONGBING_NAME = "gongbing";//导致卡顿
		public const string CUPCOUNTRY_BATTLE_TOUSHICHE_NAME = "toushiche_prefab";
		public const string CUPCOUNTRY_BATTLE_CHONGCHE_NAME = "chongche_prefab";
		public const string CUPCOUNTRY_BATTLE_YUNTI_NAME = "yunti_prefab";
		public const string CUPCOUNTRY_BATTLE_CHENGQIANG_NAME = "chengqiang";
		public const string CUPCOUNTRY_BATTLE_QIANGBING_CLIMB = "qiangbing_climb_prefab";
		public const string CUPCOUNTRY_MOVETEAM_NAME = "qiangbing_1_Prefab";
		/// <summary>
		/// Holds the same string as GUILD_QIBING.
		/// </summary>
		public const string CUPCOUNTRY_GOTOSELFCITY_NAME = "qibing_1_prefab";

		/// <summary>
		/// Each LOD name is a soldier name from above plus a suffix from _lod0 to _lod2:
		/// CUPCOUNTRY_BATTLE_QIANGBING_NAME + "_lod0" gives qiangbing_lod0.
		/// </summary>
		public const string IMPOSTER_QIANGBING_LOD0 = "qiangbing_lod0";
		public const string IMPOSTER_QIANGBING_LOD1 = "qiangbing_lod1";
		public const string IMPOSTER_QIANGBING_LOD2 = "qiangbing_lod2";
		public const string IMPOSTER_QIBING_LOD0 = "qibing_lod0";
		public const string IMPOSTER_QIBING_LOD1 = "qibing_lod1";
		public const string IMPOSTER_QIBING_LOD2 = "qibing_lod2";
		public const string IMPOSTER_GONGBING_LOD0 = "gongbing_lod0";
		public const string IMPOSTER_GONGBING_LOD1 = "gongbing_lod1";
		public const string IMPOSTER_GONGBING_LOD2 = "gongbing_lod2";

		#region prefab
		public const string CUP_COUNTRY_ROBBER					= "Guozhan/GZ_Shanzei_prefab";
		public const string CUP_COUNTRY_FURY_GONG				= "gong_fury_prefab";
		public const string CUP_COUNTRY_FURY_TOUSHI				= "toushi_fury_prefab";
		
		public const string CUP_COUNTRY_FOCUSEVENT_ARROW		= "Guozhan/cupcountry_focusEvent_arrow_prefab";
		public const string CUP_COUNTRY_SHANZEI_ATTACK_ARROW	= "Guozhan/cupcountry_shanzei_attack_arrow_prefab";
		public const string CUP_COUNTRY_KING_ATTACK				= "Guozhan/cupcountry_king_attack_prefab";
		public const string CUP_COUNTRY_KING_DEFEND				= "Guozhan/cupcountry_king_defend_prefab";
		#endregion
		
		public const string ZZGF_MODEL_QI						= "zzgf_qi";


		public const string ARROW_POOL = "ArrowPoolPrefab";
		public const string ANI_ARROW_POOL = "AniArrowPoolPrefab";
		public const string DEFAULT_ARROW_RES = "JIAN";
		public const string FIRE_ARROW_MAT_RES = "Arrow_Fire";
		public const string GZ_ARROW_RES = "t_arrow_01";
	}

	public class AudioPath
	{
		/// <summary>
		/// Eight paths under warrior/, at indexes 0 to 7, alternating between names ending in male
		/// and in female. The field is neither const nor readonly, so the whole array can be
		/// replaced at run time.
		/// </summary>
		public static string[] JianghunAudio = {"warrior/jiangjunmale", "warrior/jiangjunfemale", "warrior/yongjiangmale", "warrior/yongjiangfemale", "warrior/zhijiangmale", 
																							"warrior/zhijiangfemale", "warrior/ceshimale", "warrior/ceshifemale",};

		#region cup
		
		/// <summary>
		/// Sound-effect paths under Cupcountry/effect/. Each is complete and needs no prefix.
		/// </summary>
		public const string CUPCOUNTRY_SOLDIER_RUN				= "Cupcountry/effect/TroopsMove";			// 步兵移动攻击作用音效
		public const string CUPCOUNTRY_EQUIP_RUN				= "Cupcountry/effect/MachineMove";			// 器械移动，撞击墙壁作用音效
		public const string CUPCOUNTRY_SOLDIER_DIE				= "Cupcountry/effect/Kill";					// 步兵死亡作用音效（兵种类型不同音色不同）
		public const string CUPCOUNTRY_SOLDIER_FIGHT			= "Cupcountry/effect/GQFighting";			//步兵攻击动作
		public const string CUPCOUNTRY_BOW						= "Cupcountry/effect/Archery";				//射箭动作
		public const string CUPCOUNTRY_CHONGCHE_HIT				= "Cupcountry/effect/SiegeVehiclesInField";	// 冲车撞击墙壁作用音效
		public const string CUPCOUNTRY_TOUSHI_HIT				= "Cupcountry/effect/CatapultInField";		// 投石车石头撞击目标作用音效
		public const string CUPCOUNTRY_TOUSHI_FURY				= "Cupcountry/effect/StoneSkill";			// 投石车投掷石头群（反贼）作用音效
		public const string CUPCOUNTRY_REINFORCE				= "Cupcountry/effect/Reinforcements";		// 军队接后续援兵释放音效
		public const string CUPCOUNTRY_ARROW_RAIN				= "Cupcountry/effect/ArrowSkill";			// 主公万箭雨发射音效
		public const string CUPCOUNTRY_ANGER					= "Cupcountry/effect/Anger";				//主公怒气满后，战火纷飞效果
		public const string CUPCOUNTRY_LADDER_READY				= "Cupcountry/effect/AerialLadderInField";	// 云梯架好的音效
		public const string CUPCOUNTRY_SETTLE					= "Cupcountry/effect/Settlement";			//战斗中的结算音效
		public const string CUPCOUNTRY_BROKEN_1					= "Cupcountry/effect/Broken01";				//城墙破损（第一次破损）
		public const string CUPCOUNTRY_BROKEN_2					= "Cupcountry/effect/Broken02";				//城墙破损（第二次破损）
		public const string CUPCOUNTRY_BROKEN_3					= "Cupcountry/effect/Broken03";				//城墙破损（第三次破损）
		public const string CUPCOUNTRY_TOUSHI_PREPARE			= "CupCountry/effect/CatapultInField01";	// 投石车蓄力音效
		
		#region revision 1.7.5
		// 击败敌方说的话
		public const string CUPCOUNTRY_ENEMY_DIE_BASE				= "CupCountry/voice/notice/killenemy";
		/// <summary>
		/// The numbered lines extend the base path: CUPCOUNTRY_ENEMY_DIE_BASE + "1" gives
		/// CUPCOUNTRY_ENEMY_DIE_1, and suffixes 1 to 3 produce the three numbered constants.
		/// </summary>
		public const string CUPCOUNTRY_ENEMY_DIE_1					= "CupCountry/voice/notice/killenemy1";
		public const string CUPCOUNTRY_ENEMY_DIE_2					= "CupCountry/voice/notice/killenemy2";
		public const string CUPCOUNTRY_ENEMY_DIE_3					= "CupCountry/voice/notice/killenemy3";
		// 我方被击败说的话
		public const string CUPCOUNTRY_ALLY_DIE_BASE				= "CupCountry/voice/notice/allyDie";
		/// <summary>
		/// Same scheme as the enemy lines: CUPCOUNTRY_ALLY_DIE_BASE + "3" equals
		/// CUPCOUNTRY_ALLY_DIE_3.
		/// </summary>
		public const string CUPCOUNTRY_ALLY_DIE_1					= "CupCountry/voice/notice/allyDie1";
		public const string CUPCOUNTRY_ALLY_DIE_2					= "CupCountry/voice/notice/allyDie2";
		public const string CUPCOUNTRY_ALLY_DIE_3					= "CupCountry/voice/notice/allyDie3";
		
		#endregion
		#endregion
		
		#region Training Book - 1.8.0
		/// <summary>
		/// Full paths under UIAudio/Training/.
		/// </summary>
		public const string TRAININGBOOKSTORE_BGM				= "UIAudio/Training/StoreBGM";
		public const string TRAININGBOOKSTORE_LOCK				= "UIAudio/Training/StoreLock";
		public const string TRAININGBOOKSTORE_VANISH			= "UIAudio/Training/StoreVanish";
		public const string TRAININGBOOKSTORE_SHOWUP			= "UIAudio/Training/StoreShowUp";
		public const string TRAININGBOOKSTORE_REFRESH			= "UIAudio/Training/StoreRefresh";
		#endregion
	}

}
