/*
 * Switches a record window between the battle replay panel and the result panel. Start shows the
 * replay by default. Each button swaps both the visible panel and the visible button group, and
 * the result panel's data is loaded each time it is switched to. Close hides the whole window.
 */
using UnityEngine;

using sanguoprotocol;

/// <
/// 
/// 阵前对决结果、战报
/// 
/// 
/// />
public class UICupCountryRecord : MonoBehaviour
{
    public GameObject m_kBtnClose;      //关闭
    public UISituationReplay m_kPanelReplay;    //战报
    public UICupCountryFightResult m_kPanelResult;  //结果
    public GameObject m_kBtnReplay;     //出战报按钮
    public GameObject m_kBtnRecord;     //出结果按钮
    public GameObject m_kObjReplay;     //没战报，出结果按钮组对象
    public GameObject m_kObjRecord;     //没结果，出战报按钮组对象

    void Start()
    {
        UIEventListener.Get(m_kBtnRecord).onClick += OnChangePanel;
        UIEventListener.Get(m_kBtnReplay).onClick += OnChangePanel;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;

        //默认出战报
        m_kPanelReplay.gameObject.SetActive(true);
        m_kPanelResult.gameObject.SetActive(false);

        m_kObjReplay.gameObject.SetActive(false);
        m_kObjRecord.gameObject.SetActive(true);
    }

    void OnChangePanel(GameObject kGo)
    {
        // Any sender other than the replay button, in practice the record button, shows the
        // results.
        if (kGo == m_kBtnReplay)
        {
            m_kPanelReplay.gameObject.SetActive(true);
            m_kPanelResult.gameObject.SetActive(false);

            m_kObjReplay.gameObject.SetActive(false);
            m_kObjRecord.gameObject.SetActive(true);
        }
        else
        {
            m_kPanelReplay.gameObject.SetActive(false);
            m_kPanelResult.gameObject.SetActive(true);

            m_kObjReplay.gameObject.SetActive(true);
            m_kObjRecord.gameObject.SetActive(false);

            m_kPanelResult.SetData();
        }
    }

    void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }
}
