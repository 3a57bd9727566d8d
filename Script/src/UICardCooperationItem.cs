/*
 * Fills one cooperation entry: the framed cooperation name followed by the warrior name, and the
 * percentage, both prefixed with a red colour code when obtained and black otherwise. The obtained
 * marker follows the same flag, and SetData also activates the item, so a hidden entry appears
 * once it is filled.
 */
using UnityEngine;
/// <summary>
/// 合击项
/// </summary> 
public class UICardCooperationItem : MonoBehaviour
{
    public UILabel m_kLabName;              //合击名和武将名
    public UILabel m_kLabValue;             //比例数
    public GameObject m_kObjGet;            //获得
    /// <summary>
    /// Colour codes in the [RRGGBB] form that NGUI labels read as text colour.
    /// </summary>
    string strGetColor = "[B30003]";        //红色
    string strLoseColor = "[000000]";       //黑色
    
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="strCooperationName">合击名</param>
    /// <param name="strWarriorName">武将名</param>
    /// <param name="nValue">合击比例</param>
    /// <param name="bGet">激活了</param>
    public void SetData(string strCooperationName, string strWarriorName, int nValue, bool bGet)
    {
        // The branches differ only in the colour prefix; a value of 40 shows as "40%".
        m_kObjGet.SetActive(bGet);
        if (bGet)
        {
            m_kLabName.text = strGetColor + string.Format(ConstString.UI_NameWithKuang , strCooperationName) + strWarriorName;
            m_kLabValue.text = strGetColor + nValue + "%";
        }
        else
        {
            m_kLabName.text = strLoseColor + string.Format(ConstString.UI_NameWithKuang,strCooperationName) + strWarriorName;
            m_kLabValue.text = strLoseColor + nValue + "%";
        }
        this.gameObject.SetActive(true);
        
    }
}
