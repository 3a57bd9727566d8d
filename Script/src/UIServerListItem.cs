/*
 * A server row that shows the platform, area name and network-state text. It highlights its
 * background while pressed and after a click, and it can show the head sprite of a stored
 * character class. Clicking stores the server as the connect choice but does not close the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServerListItem : MonoBehaviour
{
	public UISprite m_kSprStateBG;
	public GameObject m_kLine;
	public UILabel m_kLabPlatformName;
	public UILabel m_kLabPartionName;
	public UILabel m_kLabState;
	public UILabel m_kLabLevel;
    public UISprite m_kSprCharType;

    private UIServerList m_kRoot;

    // Use this for initialization
	void Start () 
	{
		// The highlight starts hidden and is hidden again each time the row is enabled.
		m_kSprStateBG.transform.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void SetServerInfo(UIServerList kRoot)
    {
        m_kRoot = kRoot;
    }


    private string m_kServerID = string.Empty;
    /// <summary>
    /// The state text comes from UTF8String.GetNetState; the id kept here is the one OnClick passes
    /// on.
    /// </summary>
    public void SetServerInfo(string strPlat, string strServerID, string strPartion, int nState)
    {
        m_kLabPlatformName.text = strPlat;
        m_kLabPartionName.text = strPartion;
        m_kLabState.text = UTF8String.GetNetState(nState);
        m_kServerID = strServerID;
    }

    public void SetCharInfo(string strKey)
    {
        // 角色ID
        string strType = string.Empty;
        // The stored character info is parsed as a JSON object of string keys to class codes, and
        // the value under strKey picks the head sprite.
        string charInfo = Singleton<ConfigSystem>.Instance().GetCharInfo(ConfigSystem.ConfigType.CharacterInfo);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(charInfo);
        if (dic != null)
        {
            foreach (KeyValuePair<string, string> kvs in dic)
            {
                if (kvs.Key == strKey)
                {
                    strType = kvs.Value;
                }
                
            }
        }

        string strSpirteName = string.Empty;
        // Codes 0 to 5 map to six head sprites; any other code, or a missing key, leaves the
        // sprite name empty.
        if (strType == "0")//狂战士 M1.mani_head
        {
            strSpirteName = "M1_mani_head";
        }
        else if (strType == "1")//攻击盾 M2.mani_head
        {
            strSpirteName = "M2_mani_head";
        }
        else if (strType == "2")//和谐盾 M3.mani_head
        {
            strSpirteName = "M3_mani_head";
        }
        else if (strType == "3")//剑灵 W1.maniI_head
        {
            strSpirteName = "W1_mani_head";
        }
        else if (strType == "4")//神官 W2.mani_head
        {
            strSpirteName = "W2_mani_head";
        }
        else if (strType == "5")//圣占 W3.mani_head
        {
            strSpirteName = "W3_mani_head";
        }
        // With a sprite name, the head icon is shown; otherwise the level label shows the
        // UI_Server_HasChar text instead. Neither object is hidden again here.
        if (strSpirteName != string.Empty)
        {
            m_kSprCharType.spriteName = strSpirteName;
            m_kSprCharType.transform.gameObject.SetActive(true);
        }
        else
        {
            // 没有角色
            m_kLabLevel.text = ConstString.UI_Server_HasChar;
            m_kLabLevel.transform.gameObject.SetActive(true);
        }
    }

	void OnEnable()
	{
        m_kSprStateBG.transform.gameObject.SetActive(false);
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            m_kSprStateBG.transform.gameObject.SetActive(true);
        }
        else
        {
            m_kSprStateBG.transform.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        // Stores the connect choice and turns the highlight on, but does not notify UIServerList.
        SYSServerSystem.Instance().SetSelectConnectInfo(m_kServerID);
        m_kSprStateBG.transform.gameObject.SetActive(true);
    }
}
