/*
 * Shows a six-slot rune set as a row of icons, filling each slot from a rune-id list and
 * optionally letting the player select slots. Awake builds one icon per slot and subscribes to the
 * slot-select message. SetData turns the list into a position map, and RefreshUI draws that map.
 * Clicks go through OnIconClick, which highlights one slot and, when tips are enabled, broadcasts
 * the selected position and shows or hides the rune tip. OnUpdatePos reuses that click path for
 * selections pushed in by message, with broadcasting turned off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRuneSuits : MonoBehaviour
{

    private const int Max_Pos_Count = 6;

    /// <summary>
    /// Slot roots, where index 0 to 5 stands for positions 1 to 6. Each slot needs a matching entry
    /// in m_kObjAddTips, because both arrays are walked with the same index.
    /// </summary>
    public GameObject[] m_kRuneSuits = new GameObject[Max_Pos_Count];

    public GameObject[] m_kObjAddTips = new GameObject[Max_Pos_Count];

    public GameObject m_kFx;

    /// <summary>
    /// Filled in Awake in slot order, so m_kRunesList[i] is the icon under m_kRuneSuits[i].
    /// </summary>
    private List<UIRuneIcon> m_kRunesList = new List<UIRuneIcon>();
    private Dictionary<int, RuneInfo> m_kSuitsData = new Dictionary<int, RuneInfo>();
    private bool m_bTip;
    /// <summary>
    /// Cleared only for the length of OnUpdatePos, so a selection driven by message does not
    /// broadcast the filter and tip messages again.
    /// </summary>
    private bool m_bShowTip = true;
    private int m_nSelectIndex = -1;

    private UIRuneMain m_kUIRuneMain;

	/// <summary>
    /// 初始化，使用UIManager.AddChild添加子物体
	/// </summary>
	private void Awake()
	{
	    for (int index = 0; index < m_kRuneSuits.Length; ++index)
	    {
	        // Each slot gets its own icon object, built from what SYSRuneSystem.GetUIRuneIcon
	        // returns.
	        GameObject iconObj = UIManager.AddChild(m_kRuneSuits[index], SYSRuneSystem.GetUIRuneIcon().gameObject);
	        iconObj.SetActive(true);
	        m_kRunesList.Add(iconObj.GetComponent<UIRuneIcon>());
	        UIEventListener.Get(m_kRuneSuits[index]).onClick += OnIconClick;
            m_kObjAddTips[index].SetActive(false);
	    }

        MessageHelper.AddListener<int>(MessageName.MN_RuneSuits_SelectPos, OnUpdatePos);
	}

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="runeSuits">符文数据Key.RuneGuid, Value.Position</param>
    /// <param name="bTip">是否可点击出详细信息</param>
    public void SetData(List<int> runeSuits,bool bTip = false)
    {
        // A list longer than six is dropped without any change, so the slots keep showing the
        // previous data.
        if (runeSuits.Count > Max_Pos_Count)
        {
            return;
        }
        RuneTroopInfo kTroopInfo = new RuneTroopInfo(-1, runeSuits);
        // The map is keyed by 1-based position, and RefreshUI reads it with index + 1.
        m_kSuitsData = kTroopInfo.GetRuneInfoPosDic();
        m_bTip = bTip;
        RefreshUI();
    }

    /// <summary>
    /// 刷新UI显示
    /// </summary>
    private void RefreshUI()
    {
        for (int index = 0; index < m_kRunesList.Count; ++index)
        {
            RuneInfo kRuneInfo;
            // A missing position leaves kRuneInfo null, and SetRune receives that null for an
            // empty slot.
            m_kSuitsData.TryGetValue(index+1, out kRuneInfo);
            m_kRunesList[index].SetRune(kRuneInfo);
            if (null == kRuneInfo)
            {
                m_kObjAddTips[index].SetActive(Singleton<SYSRuneSystem>.Instance().IsShowAddTip(index + 1));
            }
            else
            {
                m_kObjAddTips[index].SetActive(false);
            }
        }
        // The effect shows only when all six positions are filled; with five runes it stays off.
        m_kFx.SetActive(m_kSuitsData.Count == Max_Pos_Count);
    }

    /// <summary>
    /// 点击符文槽，显示详细信息
    /// </summary>
    /// <param name="kGo">UI符文槽</param>
    private void OnIconClick(GameObject kGo)
    {
        if (!m_bTip)
        {
            return;
        }

        // Every slot is unselected first, so at most one stays highlighted. A null kGo from
        // OnUpdatePos(-1) matches no slot and clears them all.
        for (int index = 0; index < m_kRuneSuits.Length; ++index)
        {
            m_kRunesList[index].SetIconSelectActive(false, index + 1);
            if (kGo == m_kRuneSuits[index])
            {
                m_kRunesList[index].SetIconSelectActive(true, index + 1);
                m_nSelectIndex = index;
                if (m_bShowTip)
                {
                    // The filter message carries the 0-based index, while the tip lookup uses the
                    // 1-based position.
                    MessageHelper.Broadcast<int>(MessageName.MN_RuneFilter_SelectPos, index);

                    RuneInfo kRuneInfo;
                    if (m_kSuitsData.TryGetValue(index+1, out kRuneInfo))
                    {
                        MessageHelper.Broadcast<int, bool>(MessageName.MN_Rune_ShowTip, kRuneInfo.Guid, false);
                    }
                    if (null == kRuneInfo)
                    {
                        MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 更新选中位置
    /// </summary>
    /// <param name="nIndex"></param>
    private void OnUpdatePos(int nIndex)
    {
        m_bShowTip = false;
        // nIndex must be -1 or 0 to 5. Nothing happens at all while m_bTip is false.
        OnIconClick(nIndex != -1 ? m_kRuneSuits[nIndex] : null);
        m_bShowTip = true;
    }

    /// <summary>
    /// 销毁，删除监听，减少引用
    /// </summary>
    private void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_RuneSuits_SelectPos, OnUpdatePos);
    }
}
