/*
 * One server button in the area grid. UIServerList fills it through SetServerInfo, which writes
 * the name, loads a state texture and an optional flag texture, and shows the object. Pressing
 * swaps the background sprite, and clicking stores the connect choice and hands the id to
 * UIServerList.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServerItem : MonoBehaviour
{
    public UILabel m_kLabPartionName;
    public UITexture m_kState;
    public UIServerList m_kServerList;
    public UITexture m_kTexFlag;
    public UISprite m_kBg;

    private string m_kServerID = string.Empty;
    private List<int> kServerList = new List<int>();
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 0 hides the flag, 1 loads the new texture and 2 the role texture; any other value leaves the
    /// flag as it was.
    /// </summary>
    void SetFlag(int nType)
    {
        switch (nType)
        {
            case 0:
                {
                    m_kTexFlag.gameObject.SetActive(false);
                }
                break;
            case 1:
                {
                    m_kTexFlag.gameObject.SetActive(true);
                    RenderUtility.LoadUITexture(m_kTexFlag, "UI/Login/new", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
                break;
            case 2:
                {
                    m_kTexFlag.gameObject.SetActive(true);
                    RenderUtility.LoadUITexture(m_kTexFlag, "UI/Login/role", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
                break;
        }
    }

    public void CancelChecked()
    {
        m_kBg.spriteName = "button_1";
    }

    public void SetServerId(string strServerID,int serverIndex = 0)
    {
        // Resets the background before rebinding, because UIServerList reuses the same pooled
        // buttons for every area.
        CancelChecked();
        m_kServerID = strServerID;
        SetFlag(serverIndex);
    }

    public void SetServerInfo(string strPlat, string strPartion, int nState, string strServerID,int serverIndex=0)
    {
        CancelChecked();
        m_kLabPartionName.text = strPartion;
        // On a LAN connection the server id is appended to the name and the label is rescaled to
        // 16.
        if (SYSServerSystem.Instance().BeConnectLan)
        {
            m_kLabPartionName.text += strServerID;
            m_kLabPartionName.transform.localScale = new Vector3(16,16,1);
        }
        string sateFile = GetState(nState);
        RenderUtility.LoadUITexture(m_kState, "UI/Login/" + sateFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kServerID = strServerID;
        SetFlag(serverIndex);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Maps 0 to 3 onto texture names under UI/Login; any other value falls back to normal.
    /// </summary>
    string GetState(int nType)
    {
        string strState = string.Empty;
        switch (nType)
        {
            case 0:
                {
                    strState = "good";
                }
                break;
            case 1:
                {
                    strState = "normal";
			}
			break;
		
		case 2:
			{
				strState = "bad";
			}
			break;
        case 3:
            {
                strState = "main";
            }
            break;
		default:
			{
				strState = "normal";
			}
			break;
		}
		return strState;
    }

    void OnClick()
    {
        // Records the connect choice first; UIServerList then passes the id to the login screen
        // and closes itself.
        SYSServerSystem.Instance().SetSelectConnectInfo(m_kServerID);
        m_kServerList.SelectServer(m_kServerID);
    }

    public void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            m_kBg.spriteName = "button_2";
        }
        else
        {
            m_kBg.spriteName = "button_1";
        }
    }
}
