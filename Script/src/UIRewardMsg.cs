/*
 * Short-lived reward notice that shows either plain text, or a resource name with its count and an
 * optional icon. The object then hides and destroys itself INTERVAL seconds later. Both setters
 * turn the object on and schedule Close the same way, so each instance shows one message before it
 * is gone.
 */
using UnityEngine;

public class UIRewardMsg : MonoBehaviour {

    private int m_nCurRewardIndex = 0;

    private static float INTERVAL = 2f;
    public UILabel m_kRewardLabel = null;
    public UILabel m_kTitleLabel = null;

    public GameObject m_ResInfo = null;
    public UILabel m_ResNum = null;
    public UITexture m_ResIcon = null;

    // Use this for initialization
    void Start () {

	}

    void OnDestroy()
    {
        
    }

    /// <summary>
    /// 文本显示
    /// </summary>
    /// <param name="strTitle">标题</param>
    /// <param name="strText">文字</param>
    public void SetRewardText(string strTitle, string strText)
    {
        m_ResInfo.SetActive(false);
        m_kRewardLabel.gameObject.SetActive(true);
        m_kRewardLabel.text = strText;
        m_kTitleLabel.text = strTitle;

        gameObject.SetActive(true);
        // InvokeRepeating is stopped by Close itself, so Close runs only once, two seconds after
        // this call.
        InvokeRepeating("Close", INTERVAL, INTERVAL);
    }

    /// <summary>
    /// 奖励信息显示
    /// </summary>
    /// <param name="strTitle">标题</param>
    /// <param name="iResClass">奖励资源大类，2代表物品</param>
    /// <param name="iResValue">多余物品数</param>
    /// <param name="iResType">奖励物品ID</param>
    public void SetRewardInfo(string strTitle, int iResClass, int iResValue, int iResType)
    {
        string strTexturePath = string.Empty;
        string strName = string.Empty;

        // Classes below 1000 are looked up as ERewardType in SYSInfoSystem. Classes of 1000 and
        // above are cast to ECCRewardGroup and named by SYSCupCountrySystem.
        if (iResClass < 1000)
        {
            strTexturePath = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)iResClass, 0, iResType, 0);
            strName = SYSInfoSystem.Instance().GetResourceName((ERewardType)iResClass, iResType, 0, 0);
        }
        else
        {
            //海外城战奖励
            strTexturePath = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryResourceTexName((ECCRewardGroup)iResClass);
            strName = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryResourceName((ECCRewardGroup)iResClass);

            //海外争霸的城战，要在名字上加上城池, 只有海外争霸才用到1003和1004
            if (iResClass == 1003 ||
                iResClass == 1004)
            {
                // For these two classes, iResType is a city id, and the city name is appended in
                // parentheses only if the table has that city.
                int cityId = iResType;
                CSVCupCountryCitys.Item cupCity = CSVCupCountryCitys.Instance().GetItem(cityId);
                if (cupCity != null)
                {
                    strName = strName + "(" + cupCity.strName + ")";
                }
            }
        }
        m_kTitleLabel.text = strTitle;
        // A count of 0 or less is shown as 1.
        string strValue = string.Format(ConstString.Res_Desc, strName, iResValue > 0 ? iResValue : 1);
        

        // Without a texture path, the reward falls back to the single text label, wrapped in an
        // NGUI colour tag.
        if (strTexturePath == string.Empty)
        {
            m_ResInfo.SetActive(false);
            m_kRewardLabel.gameObject.SetActive(true);
            m_ResIcon.gameObject.SetActive(false);
            m_kRewardLabel.text = ConstString.GetWithSpan + "[FFCC33]" + strValue + "[-]";
        }
        else
        {
            m_ResInfo.SetActive(true);
            m_kRewardLabel.gameObject.SetActive(false);
            m_ResIcon.gameObject.SetActive(true);
            m_ResNum.text = strValue;

            // Class 1 icons use scale 45, and every other class uses 60.
            if (iResClass == 1)
            {
                m_ResIcon.transform.localScale = new Vector3(45, 45, 1);
            }
            else
            {
                m_ResIcon.transform.localScale = new Vector3(60, 60, 1);
            }

            RenderUtility.LoadUITexture(m_ResIcon, strTexturePath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        gameObject.SetActive(true);
        InvokeRepeating("Close", INTERVAL, INTERVAL);
    }

    /// <summary>
    /// Hides the notice and destroys its GameObject, so the instance cannot show another message
    /// afterwards.
    /// </summary>
    void Close()
    {
        CancelInvoke("Close");
        this.gameObject.SetActive(false);
        GameObject.Destroy(this.gameObject);
    }
}
