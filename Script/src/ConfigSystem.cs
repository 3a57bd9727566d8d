/*
 * Keeps typed game settings in PlayerPrefs, keyed by a ConfigType value. The constructor fills two
 * parallel arrays indexed by the enum: the kind of data each setting may hold and the PlayerPrefs
 * key it is stored under. Each Get and Set method checks the requested kind against that table
 * first. On a mismatch it logs an error and returns a zero, false or empty result without touching
 * storage. Bools are stored as the ints 0 and 1, and the character list is stored as one JSON
 * object string, which UpdateLocalCharInfo extends with the current account's avatar.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class ConfigSystem : Singleton<ConfigSystem>
{
    /// <summary>
    /// Value kinds a setting may hold. Int is 0, so any slot in configTypes that is never assigned
    /// counts as Int.
    /// </summary>
    private enum DataType
    {
        Int = 0,
        Float,
        String,
        Bool
    }
    /// <summary>
    /// 游戏配置列表枚举
    /// </summary>
    public enum ConfigType
    {
        /// <summary>
        /// Each member's numeric value is its index into configTypes and configNames, so members
        /// stay contiguous from 0 for lookups to land on the right slot.
        /// </summary>
        Accout_UID = 0,                     //UID
        Account_AID,                        //AID
        Account_SDKAID,                     //SDKAID
        Account_PID,                        //PID
        Account_MacID,                      //MacID
        Account_GameServerID,               //游戏区服ID
        Account_RealServerID,               //真实区服ID
        Account_IP,                         //IP地址
        Account_port,                       //端口
        Account_ConnectName,                //名称
        Account_ConnectType,                //类型
        Account_DeviceID,                   //机器id
        Account_Version,                    //版本号

        Account_AccountID,                  //帐号

        Toggle_Aipai,                       //游戏爱拍

        Effect_MusicValue,                  //音效音量滑块值
        Effect_SoundValue,                  //音乐音量滑块值
        Effect_Volume,                      //音量
        Effect_Speed,                       //帧率
        Effect_Quality,                     //画质


        Resource_UabListVersion,            //uablist版本号

        CommandHelper_Flag,                 // 新手任务flag
        Logic_EvaluateFlag,                 // 够莓客评论标记

        Game_NoticeManager ,                //通告

        AchievementIndex01,                 //成就序号
        AchievementIndex02,
        AchievementIndex03,
        AchievementIndex04,
        AchievementIndex05,

        CharacterInfo,                      //账号人物显示列表
        AdvStar_Guide,                      //高级星灵是否已经免费1次引导

        SDK_UID,//USDK UID
        SDK_UNAME,//USDK  UNAME
        SDK_PWD,//USDK PWD

        HashedPushToken,                    //用于推送的id(token)

        AudioMessageSwitch,                 //留声机聊天室开关可以看到聊天消息
        BattleErrorDay,                     //足球未完成战斗双方删除的错误
        TimeZone,//时区

        /// <summary>
        /// Count is not a setting. Its value sizes both lookup arrays, so it stays the last member
        /// for every setting above it to get a slot.
        /// </summary>
        Count,                              //配置总数

      
    }

    /// <summary>
    /// Holds the allowed kind for each setting, indexed by (int)ConfigType; every getter and setter
    /// checks it before reading or writing.
    /// </summary>
    private DataType[] configTypes = new DataType[ (int)ConfigType.Count ];
    /// <summary>
    /// Holds the PlayerPrefs key for each setting, parallel to configTypes; a slot left unassigned
    /// stays null.
    /// </summary>
    private string[] configNames = new string[ (int)ConfigType.Count ];

    /// <summary>
    /// Fills both tables. A ConfigType with no line here keeps DataType.Int and a null key.
    /// Changing a key string changes where the value is stored, so values written under the old key
    /// are no longer read back.
    /// </summary>
    public ConfigSystem()
    {
        //=============注意顺序=================
        configTypes[(int)ConfigType.Accout_UID] = DataType.Int;
        configTypes[(int)ConfigType.Account_AID] = DataType.Int;
        configTypes[(int)ConfigType.Account_SDKAID] = DataType.String;
        configTypes[(int)ConfigType.Account_PID] = DataType.Int;
        configTypes[(int)ConfigType.Account_MacID] = DataType.String;
        configTypes[(int)ConfigType.Account_GameServerID] = DataType.Int;
        configTypes[(int)ConfigType.Account_RealServerID] = DataType.Int;
        configTypes[(int)ConfigType.Account_IP] = DataType.String;
        configTypes[(int)ConfigType.Account_port] = DataType.Int;
        configTypes[(int)ConfigType.Account_ConnectName] = DataType.String;
        configTypes[(int)ConfigType.Account_ConnectType] = DataType.Int;
        configTypes[(int)ConfigType.Account_DeviceID] = DataType.String;
        configTypes[(int)ConfigType.Account_Version] = DataType.String;

        configTypes[(int)ConfigType.Account_AccountID] = DataType.String;

        configTypes[(int)ConfigType.AchievementIndex01] = DataType.Bool;
        configTypes[(int)ConfigType.AchievementIndex02] = DataType.Bool;
        configTypes[(int)ConfigType.AchievementIndex03] = DataType.Bool;
        configTypes[(int)ConfigType.AchievementIndex04] = DataType.Bool;
        configTypes[(int)ConfigType.AchievementIndex05] = DataType.Bool;

        configTypes[(int)ConfigType.Toggle_Aipai] = DataType.Bool;

        configTypes[(int)ConfigType.Effect_MusicValue] = DataType.Bool;

        configTypes[(int)ConfigType.Effect_SoundValue] = DataType.Bool;

        configTypes[(int)ConfigType.Effect_Volume] = DataType.Float;

        configTypes[(int)ConfigType.Effect_Speed] = DataType.Float;

        configTypes[(int)ConfigType.Effect_Quality] = DataType.Int;

        configTypes[(int)ConfigType.Resource_UabListVersion] = DataType.Int;

        configTypes[(int)ConfigType.CommandHelper_Flag] = DataType.Bool;

        configTypes[(int)ConfigType.Logic_EvaluateFlag] = DataType.Int;

        configTypes[(int)ConfigType.CharacterInfo] = DataType.String;

        configTypes[(int)ConfigType.AdvStar_Guide] = DataType.Int;

        configTypes[(int)ConfigType.SDK_UID] = DataType.Int;
        configTypes[(int)ConfigType.SDK_UNAME] = DataType.String;
        configTypes[(int)ConfigType.SDK_PWD] = DataType.String;

        configTypes[(int)ConfigType.HashedPushToken] = DataType.String;

        configTypes[(int)ConfigType.AudioMessageSwitch] = DataType.Int;
        configTypes[(int)ConfigType.BattleErrorDay] = DataType.String;
        configTypes[(int)ConfigType.TimeZone]=DataType.Int;
       



        configNames[(int)ConfigType.Accout_UID] = "UID";
        configNames[(int)ConfigType.Account_AID] = "AID";
        configNames[(int)ConfigType.Account_SDKAID] = "SDKAID";
        configNames[(int)ConfigType.Account_PID] = "PID";
        configNames[(int)ConfigType.Account_MacID] = "MacID";
        configNames[(int)ConfigType.Account_GameServerID] = "GameServerID";
        configNames[(int)ConfigType.Account_RealServerID] = "RealServerID";
        configNames[(int)ConfigType.Account_IP] = "IP";
        configNames[(int)ConfigType.Account_port] = "port";
        configNames[(int)ConfigType.Account_ConnectName] = "ConnectName";
        configNames[(int)ConfigType.Account_ConnectType] = "ConnectType";
        configNames[(int)ConfigType.Account_DeviceID] = "DeviceID";
        configNames[(int)ConfigType.Account_Version] = "Version";

        configNames[(int)ConfigType.Account_AccountID] = "Account_AccountID";

        configNames[(int)ConfigType.Toggle_Aipai] = "GameAipai";

        configNames[(int)ConfigType.Effect_MusicValue] = "MusicValue";

        configNames[(int)ConfigType.Effect_SoundValue] = "SoundValue";

        configNames[(int)ConfigType.Effect_Speed] = "Speed";

        configNames[(int)ConfigType.Effect_Volume] = "Volume";

        configNames[(int)ConfigType.Effect_Quality] = "Quality";

        configNames[(int)ConfigType.Resource_UabListVersion] = "UabListVersion";

        configNames[(int)ConfigType.CommandHelper_Flag] = "CommandHelperFlag";

        configNames[(int)ConfigType.Logic_EvaluateFlag] = "EvaluateFlag";

        configNames[(int)ConfigType.CharacterInfo] = "CharacterInfo";

        configNames[(int)ConfigType.AdvStar_Guide] = "AdvStarGuide";

        configNames[(int)ConfigType.SDK_UID] = "WP_UID";
        configNames[(int)ConfigType.SDK_UNAME] = "WP_UNAME";
        configNames[(int)ConfigType.SDK_PWD] = "WP_PWD";

        configNames[(int)ConfigType.HashedPushToken] = "HashedPushToken";

        configNames[(int)ConfigType.AudioMessageSwitch] = "AudioMessageSwitch";
        configNames[(int)ConfigType.BattleErrorDay] = "BattleErrorDay";
        configNames[(int)ConfigType.TimeZone]="TimeZone";
    }

    /// <summary>
    /// Without a default, PlayerPrefs returns 0 for a key that was never written, so an unset Int
    /// setting and a stored 0 read the same. A kind mismatch also returns 0, after logging.
    /// </summary>
    public int GetInt(ConfigType configType)
    {
        if (configTypes[(int)configType] != DataType.Int)
        {
            Debug.LogError("输出类型错误！");
            return 0;
        }

        return PlayerPrefs.GetInt(configNames[(int)configType]);
    }

    /// <summary>
    /// The default applies only when the key is absent; a kind mismatch returns 0, not
    /// defaultValue.
    /// </summary>
    public int GetInt(ConfigType configType, int defaultValue)
    {
        if (configTypes[(int)configType] != DataType.Int)
        {
            Debug.LogError("输出类型错误！");
            return 0;
        }

        return PlayerPrefs.GetInt(configNames[(int)configType], defaultValue);
    }

    /// <summary>
    /// An unset key reads back as an empty string, which is the same value returned after a kind
    /// mismatch.
    /// </summary>
    public string GetString(ConfigType configType)
    {
        if (configTypes[(int)configType] != DataType.String)
        {
            Debug.LogError("输出类型错误！");
            return string.Empty;
        }

        return PlayerPrefs.GetString(configNames[(int)configType]);
    }
    public string GetString(ConfigType configType, string defaultValue)
    {
        if (configTypes[(int)configType] != DataType.String)
        {
            Debug.LogError("输出类型错误！");
            return string.Empty;
        }

        return PlayerPrefs.GetString(configNames[(int)configType], defaultValue);
    }

    /// <summary>
    /// Unset Float settings read as 0, the same as the mismatch result.
    /// </summary>
    public float GetFloat(ConfigType configType)
    {
        if (configTypes[(int)configType] != DataType.Float)
        {
            Debug.LogError("输出类型错误！");
            return 0;
        }

        return PlayerPrefs.GetFloat(configNames[(int)configType]);
    }

    public float GetFloat(ConfigType configType, float defaultValue)
    {
        if (configTypes[(int)configType] != DataType.Float)
        {
            Debug.LogError("输出类型错误！");
            return 0;
        }

        return PlayerPrefs.GetFloat(configNames[(int)configType], defaultValue);
    }

    /// <summary>
    /// Bools live as PlayerPrefs ints. The default is passed to the lookup as 0 or 1, and any
    /// stored non-zero value reads as true, so a stored 5 returns true.
    /// </summary>
    public bool GetBool(ConfigType configType, bool defaultValue)
    {
        if(configTypes[(int)configType] != DataType.Bool)
        {
            Debug.LogError("输出类型错误！");
            return false;
        }

        return PlayerPrefs.GetInt(configNames[(int)configType], (defaultValue == false) ? 0 : 1) == 0 ? false : true;
    }

    /// <summary>
    /// Writes only when the setting is declared Int; otherwise it logs and leaves the stored value
    /// as it was.
    /// </summary>
    public void SetInt(ConfigType configType, int value)
    {
        if(configTypes[(int)configType] != DataType.Int)
        {
            Debug.LogError("输入类型错误！");
            return;
        }

        PlayerPrefs.SetInt(configNames[(int)configType], value);
    }

    /// <summary>
    /// Writes the string under the setting's key only for settings declared String; other kinds are
    /// rejected with a logged error.
    /// </summary>
    public void SetString(ConfigType configType, string value)
    {
        if(configTypes[(int)configType] != DataType.String)
        {
            Debug.LogError("输入类型错误！");
            return;
        }

        PlayerPrefs.SetString(configNames[(int)configType], value);
    }
    
    /// <summary>
    /// Only Effect_Volume and Effect_Speed are declared Float in the constructor, so every other
    /// ConfigType is rejected here.
    /// </summary>
    public void SetFloat(ConfigType configType,float value)
    {
        if(configTypes[(int)configType] != DataType.Float)
        {
            Debug.LogError("输入类型错误！");
            return;
        }

        PlayerPrefs.SetFloat(configNames[(int)configType], value);
    }

    /// <summary>
    /// Stores true as 1 and false as 0, the encoding that GetBool reads back.
    /// </summary>
    public void SetBool(ConfigType configType, bool value)
    {
        if(configTypes[(int)configType] != DataType.Bool)
        {
            Debug.LogError("输入类型错误！");
            return;
        }

        PlayerPrefs.SetInt(configNames[(int)configType], (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Serialises the dictionary into one JSON object, with each key becoming a property whose
    /// value is the string, for example {"2|abc|7":"105"}. The whole stored string is replaced, so
    /// callers pass the full list, not just a new entry.
    /// </summary>
    public void SetCharInfo(ConfigType configType, Dictionary<string,string> value)
    {
        if (configTypes[(int)configType] != DataType.String)
        {
            Debug.LogError("输入类型错误！");
            return;
        }

        string result = string.Empty;
        JsonData jdcharinfo = new JsonData();
        foreach (KeyValuePair<string, string> item in value)
        {
            jdcharinfo[item.Key] = new JsonData();
            jdcharinfo[item.Key] = item.Value;
        }
        result = JsonMapper.ToJson(jdcharinfo);
        PlayerPrefs.SetString(configNames[(int)configType], result);
    }

    /// <summary>
    /// Returns the raw JSON text written by SetCharInfo, or an empty string when nothing has been
    /// stored yet; parsing is left to the caller.
    /// </summary>
    public string GetCharInfo(ConfigType configType)
    {
        if (configTypes[(int)configType] != DataType.String)
        {
            Debug.LogError("输出类型错误！");
            return string.Empty;
        }

        return PlayerPrefs.GetString(configNames[(int)configType]);
    }

    public void UpdateLocalCharInfo()
    {
        int sdktype = (int)Singleton<SdkInterface>.Instance().Data.SdkType;
        string sdkacct = Singleton<SdkInterface>.Instance().Data.SdkUId;
        int serverid = 0;
        // The server id comes from Account_GameServerID. With no stored value it reads as 0, and
        // that 0 still becomes part of the key.
        serverid = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_GameServerID);
        // With an empty SDK user id there is nothing to key the entry on, so nothing is recorded.
        if (sdkacct.Length < 1)
        {
            return;
        }
        // The key format is type|uid|server: SDK type 2, uid abc and server 7 give 2|abc|7. One
        // SDK account therefore gets a separate entry for each server.
        string innerAcct = sdktype.ToString() + "|" + sdkacct + "|" + serverid.ToString();
        int charicon = PlayerData.Instance().GetCharAvatarID();
        string signCharIcon = charicon.ToString();

        string strOldCharInfo = Singleton<ConfigSystem>.Instance().GetCharInfo(ConfigSystem.ConfigType.CharacterInfo);
        Debug.LogWarning("strOldCharInfo = " + strOldCharInfo);
        Dictionary<string, string> charinfo = new Dictionary<string, string>();
        // An empty stored string means no list exists yet, so a new list is started with just this
        // entry.
        if (strOldCharInfo == null || strOldCharInfo.Length < 1)
        {
            Debug.LogWarning("FishTest first time update charinfo");
            charinfo.Add(innerAcct, signCharIcon);
            SetCharInfo(ConfigSystem.ConfigType.CharacterInfo, charinfo);
            
        }
        else
        {
            // The stored JSON is parsed back into a dictionary. An entry that already exists is
            // kept as it is, so a later avatar change under the same key is not written here.
            charinfo = JsonMapper.ToObject<Dictionary<string, string>>(strOldCharInfo);
            if(!charinfo.ContainsKey(innerAcct))
            {
                Debug.LogWarning("FishTest insert new charinfo");
                charinfo.Add(innerAcct, signCharIcon);
                SetCharInfo(ConfigSystem.ConfigType.CharacterInfo, charinfo);
            }
            Debug.LogWarning("FishTest has charinfo");
        }

    }
}
