/*
 * Shows a share card for the player and lets them post a captured picture. RefreshUI picks a
 * layout row from iType, fills the commander portraits through OnSetWarrior for the player type,
 * fills the name, server and zhanli labels, and then shows the object. SetShareBtns opens a
 * separate button panel with a preview texture, and clicking m_kCollider closes it. A share click
 * needs a path from SetSharePicturePath first; it then records the share type and passes the type
 * and path to Platform.WXSPicture.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIShareHide : MonoBehaviour
{
    /// <summary>
    /// Number of portrait slots OnSetWarrior creates; a troop list longer than this is not shown at
    /// all.
    /// </summary>
    private const int   ms_nMaxWJCount = 5;

    public GameObject   m_kPanelHiden;
    public GameObject   m_kLogo;
    public GameObject   m_kPlayerInfo;
    public UILabel      m_kLabelPlayerName;
    public UILabel      m_kLabelZhanLi;
    public UILabel      m_kLabelServerName;
    public GameObject   m_kCode;
    public UITexture    m_kTexCode;
    public GameObject   m_kPlayerCode;
    public UITexture    m_kTexBg;
    public UIGrid       m_kTroopsGrid;

    public GameObject   m_kPanelShareBtns;
    public GameObject   m_kBtnWXTimeLine;
    public GameObject   m_kBtnWXAppMessage;
    public GameObject   m_kBtnShareSina;
    public GameObject   m_kCollider;
    public UIGrid       m_kGridBtns;

    public UITexture    m_kShareTexture;


    /// <summary>
    /// The iType last given to RefreshUI, sent together with the share type to SetSocialShareType.
    /// </summary>
    private int         m_nShareHideType;
    /// <summary>
    /// Channel code passed to Platform.WXSPicture: 1 for the timeline button, 0 for the app message
    /// button, 3 for the Sina button. InitShareBtns resets it to 0.
    /// </summary>
    private int         m_nShareType;

    private string      m_strSharePicturePath;

    /// <summary>
    /// Layout rows are indexed by iType - 1; the columns are the logo, player info and code
    /// positions.
    /// </summary>
    private Vector3[,] objPos = {  {new Vector3(-370.0f,215.0f,-1.0f),          new	Vector3(259,160,0),             new	Vector3(460,-155,0)},
                                   {new Vector3(-265.0f,145.0f,-1) ,       new Vector3(147.5f,95.0f,0),    new Vector3(358,-62,0)} 
                                   };
    /// <summary>
    /// Portraits are built once and reused across RefreshUI calls.
    /// </summary>
    List<UIPortraitById> m_kHeadList = new List<UIPortraitById>();

    /// <summary>
    /// Holds the buttons that get a click listener; InitShareBtns fills it.
    /// </summary>
    private List<GameObject> m_lShareBtns = new List<GameObject>();

    // Use this for initialization
    void Init()
    {
        m_kPanelHiden.layer = 23;
    }

    void Awake()
    {
        // Awake runs once, so the share buttons and the collider listener are registered a single
        // time even if RefreshUI is called repeatedly.
        InitShareBtns();
    }
    
    public void RefreshUI(int iType)
    {
        transform.localPosition = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);
        m_nShareHideType = iType;
        ShareHideType type = (ShareHideType)iType;
        switch (type)
        {
            case ShareHideType.SHT_Card:
                m_kPlayerCode.SetActive(false);
                break;
            case ShareHideType.SHT_Player:
                OnSetWarrior();
                m_kPlayerCode.SetActive(true);
                break;
        }

        // Row iType - 1 must exist, so only iType 1 and 2 are in range; any other value throws
        // IndexOutOfRangeException.
        m_kLogo.transform.localPosition = objPos[iType - 1, 0];
        m_kPlayerInfo.transform.localPosition = objPos[iType - 1, 1];
        m_kCode.transform.localPosition = objPos[iType - 1, 2];
        SetPlayInfo();
        gameObject.SetActive(true);
    }

    public void SetSharePicturePath(string strPath)
    {
        m_strSharePicturePath = strPath;
    }

    void SetTexBg()
    {
    }


    void SetPlayInfo()
    {
        m_kLabelPlayerName.text = PlayerData.Instance().GetPlayerName();
        m_kLabelServerName.text = SYSServerSystem.Instance().GetServerNameByID(SYSServerSystem.Instance().GetRealServerID());
        m_kLabelZhanLi.text = SYSInfoSystem.Instance().GetMyZhanliLevelTitle();
    }

    void OnSetWarrior()
    {
        // Portraits are created only while the list is empty. If GetComponent finds no
        // UIPortraitById, the loop stops early and keeps what was already added, and later calls
        // do not retry.
        if (m_kHeadList.Count < 1)
        {
            for (int i = 0; i < ms_nMaxWJCount; i++)
            {
                UIPortraitById portrait = UICardFactory.GetUIPortraitById();
                GameObject obj = UIManager.AddChild(m_kTroopsGrid.gameObject, portrait.gameObject);
                obj.transform.localPosition += new Vector3(0, 0, -1);
                obj.gameObject.SetActive(false);
                UIPortraitById item = obj.GetComponent<UIPortraitById>();
                if (item == null)
                {
                    return;
                }
                item.transform.localScale = new Vector3(0.88f, 0.88f, 1);
                m_kHeadList.Add(item);
            }
        }

        SCDataTroops data = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        // Returns with the previous portraits still shown when there is no troop data or more
        // troops than portraits; for example, six troops against five portraits leaves the old
        // state.
        if (data == null || data.troops.Count > m_kHeadList.Count)
        {
            return;
        }

        for (int h = 0; h < m_kHeadList.Count; h++)
        {
            m_kHeadList[h].gameObject.SetActive(false);
        }

        // Slot index k maps straight to portrait k, so empty or unknown commanders leave gaps;
        // portraits shown earlier are hidden first.
        for (int k = 0; k < data.troops.Count; k++)
        {
            if (data.troops[k].commandercardguid == SanguoDef.INVALID_CARD_GUID)
            {
                continue;
            }

            Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(data.troops[k].commandercardguid);
            if (card == null)
            {
                continue;
            }

            m_kHeadList[k].SetCard(card);
            m_kHeadList[k].SetLightLevel(0);
            m_kHeadList[k].gameObject.SetActive(true);
        }
        // Marks the grid to reposition its children on its next update, after the visibility
        // changes above.
        m_kTroopsGrid.repositionNow = true;
    }

    void InitShareBtns()
    {
        m_kPanelShareBtns.SetActive(false);
        m_nShareType = 0;
        // Only the timeline button is put in m_lShareBtns, and only when CanSocialShare is true;
        // otherwise no share button gets a listener.
        if (SYSInfoSystem.Instance().CanSocialShare())
        {
            m_lShareBtns.Add(m_kBtnWXTimeLine);
        }
        for (int i = 0; i < m_lShareBtns.Count; i++)
        {
            // Reparents each button under m_kGridBtns so the grid lays it out.
            m_lShareBtns[i].transform.parent = m_kGridBtns.gameObject.transform;
            m_lShareBtns[i].gameObject.SetActive(true);
            UIEventListener.Get(m_lShareBtns[i]).onClick += OnBtnShareClick;
        }
        m_kGridBtns.repositionNow = true;
        UIEventListener.Get(m_kCollider).onClick += OnColliderClick;
    }

    void OnBtnShareClick(GameObject kGo)
    {
        // Clicks do nothing until SetSharePicturePath has given a path.
        if (m_strSharePicturePath == null)
        {
            return;
        }

        // The checks are independent ifs; a button that matches none of them leaves m_nShareType
        // at its previous value.
        if (kGo == m_kBtnWXTimeLine)
        {
            m_nShareType = 1;
        }

        if (kGo == m_kBtnWXAppMessage)
        {
            m_nShareType = 0;
        }

        if (kGo == m_kBtnShareSina)
        {
            m_nShareType = 3;
        }

        SYSInfoSystem.Instance().SetSocialShareType(m_nShareHideType , m_nShareType);
        Platform.WXSPicture(m_nShareType, m_strSharePicturePath);

        // The report follows the platform call without checking its result.
        Singleton<BS_ClientBehaviorStatistics>.Instance().Report(ClientBehaviorType.SocialShare);
    }

    /// <summary>
    /// Shows the share panel with a preview texture scaled by texScale; the panel stays open until
    /// m_kCollider is clicked.
    /// </summary>
    public void SetShareBtns(Texture2D tex , Vector3 texScale)
    {
        m_kShareTexture.gameObject.transform.localScale = texScale;
        m_kShareTexture.mainTexture = tex;
        m_kPanelShareBtns.SetActive(true);
    }

    void OnColliderClick(GameObject kGo)
    {
        m_kPanelShareBtns.SetActive(false);
    }
}
