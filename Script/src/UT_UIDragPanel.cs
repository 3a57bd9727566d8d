/*
 * Scrolls a long data list along one axis inside a clipped NGUI panel by reusing a fixed pool of
 * cloned widgets. Start waits for a clone template, then sets up the panel, the drag component and
 * a background collider, and calls InitPos to build the pool. SetData and SetDataForLua only mark
 * the list dirty. Each Update then rebinds the pool through RefreshData if the list is dirty,
 * turns the panel offset into a line delta, and moves whole lines from one end of the pool to the
 * other. Last, it applies selections queued by SetSelected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;


public class UT_UIDragPanel : MonoBehaviour {
    /// <summary>
    /// None makes OnSelect ignore clicks, Single keeps at most one entry in selectedIndex, and
    /// Multi toggles entries up to maxSelect.
    /// </summary>
    public enum SelectType {
        None,
        Single,
        Multi,
    }

    public enum Align
    {
        Up,
        Down,
        Left,
        Right
    };
    /// <summary>
    /// When not null, receives OnDragItemSelect twice per report, once through SendMessage and once
    /// through the script manager, with the item data and the SelectAction.
    /// </summary>
    public GameObject m_kController;
    private bool m_IsLuaData = false;
    public int invalidLines = 3;            //实际视口外的单行数,计算滚动区域时不包括
    public Align m_kAlign = Align.Up;      //排列顺序（定义为问题方向）
    /// <summary>
    /// 1 for Up and Right, -1 for Down and Left; it multiplies the start position and every line
    /// offset, which mirrors the layout onto the opposite edge.
    /// </summary>
    private int m_nAlignFlag = 1;          //排序方向（基础排序为从正到小）

    /// <summary>
    /// z and w are read as the viewport width and height for layout, pool size, collider size and
    /// scroll range.
    /// </summary>
    public Vector4 clipRange = Vector4.zero; //原始状态下clipRange
    public float gap = 0;                   //下一行与本行的间隔
    /// <summary>
    /// Pool size: lines that fit in the viewport plus invalidLines on each side, times maxPerLine;
    /// a 500-wide viewport, 100-wide cells, 3 invalid lines and 2 per line give (5+6)*2 = 22
    /// widgets.
    /// </summary>
    private int childCount = 0;             //实际视口内节点数

    private UIPanel m_kPanel = null;
    private UIDrawCall.Clipping clipping = UIDrawCall.Clipping.SoftClip;//剪切状态
    private UIDraggablePanel m_kDraggablePanel = null;
    public Vector2 softness = new Vector2(4f, 4f);      //虚化边界大小
    private UIDraggablePanel.DragEffect dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;
    private bool restrictWithinPanel = true;
    private bool disableDragIfFits = true;

    private SpringPanel m_kSpring;

    /// <summary>
    /// Set in RefreshData to the number of data lines; Move refuses target lines above it and
    /// GetIndex uses it for the scrollable length.
    /// </summary>
    private int maxLine = 0;                    //总行数（最大索引行）
    public float cellWidth = 100;               //列宽
    public float cellHeight = 100;              //行高

    public int maxPerLine = 1;                  //每行单元格个数

    public SelectType selectType = SelectType.None;
    public bool singleCanCancel = false;        //是否可取消选择
    public int maxSelect;                       //最大可选个数

    /// <summary>
    /// Holds data indices rather than widget slots, so a selection survives scrolling; Move and
    /// RefreshData reapply highlights from it.
    /// </summary>
    private List<int> selectedIndex = new List<int>();
    private bool m_bHorizontal = true;
    /// <summary>
    /// Kept parallel to m_lLineItems: entry k of both lists describes the same widget line, ordered
    /// from head to tail.
    /// </summary>
    private List<int> m_lLineIndex = new List<int>();       //每一行对应数据行的索引
    private List<List<UIDragBaseItem>> m_lLineItems = new List<List<UIDragBaseItem>>();
    private List<object> m_lData = new List<object>();      //数据
    private Vector3 m_kAlignPos = Vector3.zero;
    private int m_nSelectIndex = -1;                                //选择索引
    /// <summary>
    /// Pending selection changes keyed by data index; a repeated SetSelected for the same index
    /// overwrites the earlier value until UpdateSelect applies them.
    /// </summary>
    private Dictionary<int, bool> m_kSelectSet = new Dictionary<int, bool>();

    private BoxCollider m_kBox = new BoxCollider();             //清空选择碰撞体
    private bool m_bCanDrag = true;                        //是否可滑动列表
    private bool m_bShowCollider = true;
    public UIDragBaseItem m_kCloneItem;                     //子对象（默认克隆）

    private Vector3 m_kDefaultPos = Vector3.zero;

    private LuaTable m_TableData = null;
    /// <summary>
    /// Set by the data setters so rebinding happens once, in the next Update, however many times
    /// data is set in between.
    /// </summary>
    private bool m_bDirty = false;
    private bool m_bSelect = false;
    /// <summary>
    /// Set by DoMove and consumed by the next UpdateSelect that has queued selections.
    /// </summary>
    private bool m_bFront = false;

    /// <summary>
    /// Normalised scroll position in 0..1, computed in GetIndex and returned by GetPosition.
    /// </summary>
    private float m_fScrollPosition = 0;
    IEnumerator Start()
    {
        // Polls once per frame until a template is assigned, for example through SetDragBaseItem,
        // so nothing is built before then.
        while (null == m_kCloneItem) 
        {
            yield return null;
        }
        UIPanel kUI = m_kCloneItem.GetComponent<UIPanel>();
        if (null != kUI)
        {
            Debug.LogError("Please make sure CloneItem without 'UIPanel'!");
        }

        // The panel's clip gets its width zeroed for vertical alignments and its height zeroed for
        // horizontal ones; layout and collider sizing still use the unmodified clipRange.
        Vector4 tmpClipRange = clipRange;
        switch (m_kAlign)
        {
            case Align.Up:
                m_nAlignFlag = 1;
                tmpClipRange.z = 0;
                break;
            case Align.Right:
                m_nAlignFlag = 1;
                tmpClipRange.w = 0;
                break;
            case Align.Down:
                m_nAlignFlag = -1;
                tmpClipRange.z = 0;
                break;
            case Align.Left:
                m_nAlignFlag = -1;
                tmpClipRange.w = 0;
                break;

            default:
                break;
        }
        m_kPanel = gameObject.GetComponent<UIPanel>();
        if (null == m_kPanel)
        {
            m_kPanel = gameObject.AddComponent<UIPanel>();
        }
        m_kPanel.clipping = clipping;
        m_kPanel.clipRange = tmpClipRange;
        m_kPanel.clipSoftness = softness;
        // Left and Right drag along x and Up and Down along y; m_bHorizontal is derived from this
        // axis and selects every later layout branch.
        Vector3 scale = (m_kAlign == Align.Left || m_kAlign == Align.Right) ? Vector3.right  : Vector3.up;

        m_kDraggablePanel = gameObject.GetComponent<UIDraggablePanel>();
        if (null == m_kDraggablePanel)
        {
            m_kDraggablePanel = gameObject.AddComponent<UIDraggablePanel>();
        }
        m_kDraggablePanel.dragEffect = dragEffect;
        m_kDraggablePanel.scale = scale;
        m_kDraggablePanel.restrictWithinPanel = restrictWithinPanel;
        m_kDraggablePanel.disableDragIfFits = disableDragIfFits;
        m_bHorizontal = Mathf.Approximately(scale.y, 0.0f);
        
        // The sibling gets a viewport-sized collider and UIDragPanelContents, so dragging on empty
        // space between items still drives the draggable panel.
        GameObject outline = NGUITools.AddChild(transform.parent.gameObject);
        outline.name = "Outine-" + transform.name;
        if (m_bShowCollider)
        {
            m_kBox = outline.AddComponent<BoxCollider>();
            m_kBox.transform.localPosition = transform.localPosition;
            m_kBox.size = new Vector2(clipRange.z,clipRange.w);
        }
        
        UIDragPanelContents dragContents = outline.AddComponent<UIDragPanelContents>();
        dragContents.draggablePanel = m_kDraggablePanel;

        // Runs last because the layout depends on m_bHorizontal and m_nAlignFlag set above.
        InitPos();
    }

    /// <summary>
    /// Recomputes m_kAlignPos and childCount on every call but clones widgets only on the first
    /// call; RefreshData calls it again to refresh the start position.
    /// </summary>
    public void InitPos()
    {
        int tmpLine = 0;
        int tmpRow = 0;
        // Zero guards keep the divisions by maxPerLine and by cell size below from failing.
        if (maxPerLine == 0)
        {
            maxPerLine = 1;
        }
        cellWidth = !Mathf.Approximately( cellWidth,0 ) ? cellWidth : 1;
        cellHeight = !Mathf.Approximately(cellHeight, 0) ? cellHeight : 1;
        
        if (m_bHorizontal)
        {
            float width = (maxPerLine - 1)/ 2.0f * cellHeight;
            m_kAlignPos = new Vector3((clipRange.z - cellWidth) / 2f, -width, 0) + new Vector3(gap, 0, 0);
            childCount = Mathf.FloorToInt(clipRange.z / cellWidth) + invalidLines * 2;
        }
        else
        {   
            float height = (maxPerLine - 1)/ 2.0f * cellWidth;
            m_kAlignPos = new Vector3(-height, (clipRange.w - cellHeight) / 2f, 0) + new Vector3(0, gap, 0);
            childCount = Mathf.FloorToInt(clipRange.w / cellHeight)  + invalidLines * 2;
        }
        // Negating flips the start to the opposite edge for Down and Left.
        m_kAlignPos *= m_nAlignFlag;
        childCount *= maxPerLine;

        m_kCloneItem.gameObject.SetActive(false);

        // Once the pool exists, later calls stop here so widgets are not cloned twice.
        if (m_lLineItems.Count != 0)
        {
            return;
        }
        List<UIDragBaseItem> tmpList = new List<UIDragBaseItem>();
        for (int i = 0; i < childCount; i++)
        {
            Transform tmpTrans = NGUITools.AddChild(gameObject, m_kCloneItem.gameObject).transform;
            if (m_bHorizontal)
            {
                if (maxPerLine > 1)
                {
                    tmpLine = i / maxPerLine;
                    tmpRow = -(i % maxPerLine);
                }
                else
                {
                    tmpLine = i;
                    tmpRow = 0;
                }

            }
            else 
            {
                if (maxPerLine > 1)
                {
                    tmpRow = i / maxPerLine;
                    tmpLine = -(i % maxPerLine);
                }
                else
                {
                    tmpRow = i;
                    tmpLine = 0;
                }
                
            }
            // Each line steps one cell away from m_kAlignPos, and the negative slot value spreads
            // slots in the positive cross-axis direction from the centred start.
            tmpTrans.localPosition = m_kAlignPos - ((new Vector3(cellWidth * tmpLine, cellHeight * tmpRow, 0)) * m_nAlignFlag);

            UIDragBaseItem tmpClass = tmpTrans.GetComponent<UIDragBaseItem>();
            // Items with a collider forward drags to the panel, but only if item dragging was
            // enabled when the pool was built.
            if (null != tmpClass.gameObject.GetComponent<Collider>() && m_bCanDrag)
            {
                UIDragPanelContents dragContents = tmpClass.gameObject.AddComponent<UIDragPanelContents>();
                dragContents.draggablePanel = m_kDraggablePanel;
            }

            // Every pooled widget reports clicks to OnSelect.
            UIEventListener.Get(tmpClass.gameObject).onClick += OnSelect;

            tmpList.Add(tmpClass);
        }
        // Groups widgets maxPerLine at a time into lines and starts m_lLineIndex as 0, 1, 2 and so
        // on; 22 widgets at 2 per line give 11 lines.
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (m_lLineItems.Count < i / maxPerLine + 1)
            {
                m_lLineItems.Add(new List<UIDragBaseItem>());
                m_lLineIndex.Add(( i/maxPerLine ));
            }
            m_lLineItems[i / maxPerLine].Add(tmpList[i]);
        }
    }

    /// <summary>
    /// Finds the clicked widget, converts its slot to a data index and picks an action from
    /// selectType before applying it and notifying the controller.
    /// </summary>
    private void OnSelect(GameObject go)
    {
        if (SelectType.None == selectType)
        {
            return;
        }
        for (int i = 0; i < m_lLineItems.Count; ++i)
        {
            List<UIDragBaseItem> lline = m_lLineItems[i];
            for (int j = 0; j < lline.Count; ++j)
            {
                UIDragBaseItem item = lline[j];
                if (item.gameObject == go)
                {
                    SelectAction action = SelectAction.None;
                    int index = m_lLineIndex[i] * maxPerLine + j;

                    switch (selectType)
                    {
                        case SelectType.Multi:
                            // A click toggles the index; a new selection is accepted only if
                            // maxSelect is 0, meaning no limit, or has not been reached, otherwise
                            // the action stays None.
                            if (selectedIndex.Contains(index))
                            {
                                action = SelectAction.Cancel;
                            }
                            else if (maxSelect == 0 || selectedIndex.Count < maxSelect)
                            {
                                action = SelectAction.Select;                                
                            }
                            break;

                        case SelectType.Single:
                            if (selectedIndex.Count > 0)
                            {
                                if (!selectedIndex.Contains(index))
                                {
                                    int line = selectedIndex[0] / maxPerLine - m_lLineIndex[0];
                                    int row = selectedIndex[0] % maxPerLine;

                                    if (line >= 0 && line < m_lLineItems.Count)
                                    {
                                        UIDragBaseItem temp = m_lLineItems[line][row];
                                        temp.Select(false);
                                    }

                                    selectedIndex.Clear();
                                    action = SelectAction.Select;
                                }
                                else if (singleCanCancel)
                                {
                                    // Clicking the current single selection cancels it only when
                                    // singleCanCancel is set; otherwise the action stays None.
                                    action = SelectAction.Cancel;
                                }
                            }
                            else
                            {
                                action = SelectAction.Select;
                            }
                            break;

                        default:
                            break;
                    }

                    if (action == SelectAction.Select)
                    {
                        item.Select(true);
                        selectedIndex.Add(index);
                    }
                    else if (action == SelectAction.Cancel)
                    {
                        item.Select(false);
                        selectedIndex.Remove(index);
                    }
                    // The controller is notified even when the action is None, so it sees clicks
                    // that changed nothing.
                    if (null != m_kController)
                    {
                        object[] args = new object[2];
                        args[0] = item.Data;
                        args[1] = action;
                        m_kController.SendMessage("OnDragItemSelect", args, SendMessageOptions.DontRequireReceiver);
                        Singleton<ScriptMgr>.Instance().CallUIScript(m_kController, "OnDragItemSelect", item.Data, action);
                    }
                    break;
                }
            }
        }
    }

    void Update()
    {
        // Nothing runs until InitPos has built the pool.
        if (m_lLineItems.Count == 0)
        {
            return;
        }
        if (m_bDirty)
        {
            m_bDirty = false;
            // Rebinding comes before measuring the scroll, so CheckMove uses the fresh maxLine and
            // line indices.
            RefreshData();
        }

        int mov = CheckMove();
        // Moves one line per step; a delta of -2 calls Move(false) twice.
        for (int i = 0; i < Mathf.Abs(mov); i++)
        {
            Move(mov > 0);
        }

        UpdateSelect();
    }

    /// <summary>
    /// 计算应该修改行数。大于0向上滚动，小于0向下滚动
    /// </summary>
    /// <returns></returns>
    private int CheckMove()
    {
        int index = 0;
        if (m_bHorizontal)
        {
            // Turns the panel offset along the scroll axis into the nearest data line.
            index = GetIndex(transform.localPosition.x, cellWidth);
        }
        else
        {
            index = GetIndex(transform.localPosition.y, cellHeight);
        }

        if (CheckBoundary(index))
        {
            return 0;
        }
        return index - m_lLineIndex[invalidLines];
    }

    /// <summary>
    /// 计算当前行/加载区域
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    private int GetIndex(float pos, float scale)
    {
        float softVal = 0f;
        float fRigHigVal = 0f;
        float tmpHigth = Mathf.Abs(pos);
        if (m_bHorizontal)
        {
            // Scrollable length is content length minus viewport; 20 lines of 100 in a 500
            // viewport give 1500.
            fRigHigVal = ((maxLine * scale) - clipRange.z) ;
            softVal = softness.x;
        }
        else
        {
            fRigHigVal = ((maxLine * scale) - clipRange.w);
            softVal = softness.y;
        }

        // An offset of 600 over 1500 gives 0.4; the softness correction then subtracts 4/1500 in
        // the first half and adds it in the second.
        m_fScrollPosition = tmpHigth / fRigHigVal;

        if (Mathf.Abs(m_fScrollPosition) < 0.5f)
        {
            //从头—>尾 滑动减
            m_fScrollPosition -= softVal / fRigHigVal;
        }
        else
        {
            //尾—>头 滑动加
            m_fScrollPosition += softVal / fRigHigVal;
        }
        // An offset on the far side of the start beyond the softness forces 0; otherwise the value
        // is clamped to 0..1.
        if ((m_kAlign == Align.Left || m_kAlign == Align.Down) && pos > softVal || 
            (m_kAlign == Align.Right || m_kAlign == Align.Up) && pos < softVal)
            m_fScrollPosition = 0;
        else if (m_fScrollPosition < 0)
        {
            m_fScrollPosition = 0;
        }
        else if (m_fScrollPosition > 1)
        {
            m_fScrollPosition = 1;
        }
        // Rounds the offset to the nearest line: 250 with cells of 100 gives 2 (remainder 50 is
        // not above half) and 260 gives 3.
        int value = (int)Mathf.Abs(tmpHigth / scale);
        tmpHigth -= value * scale;
        value += tmpHigth > scale / 2 ? 1 : 0;
        return value;
    }

    private bool CheckBoundary(int head)
    {
        // A target outside the loaded lines returns false, so CheckMove moves lines toward it.
        if ((m_lLineIndex[0] > head) || (m_lLineIndex[m_lLineIndex.Count-1] < head))
        {
            return false;
        }
        // Inside the loaded lines, true stops movement near either end. With maxLine 20, 11 pool
        // lines and invalidLines 3, head 2 gives -1 < 0 and head 13 gives 10 > 9, so both stop.
        return head - invalidLines < 0 || head - invalidLines > maxLine - m_lLineIndex.Count;
    }

    private void Move(bool front)
    {
        // A single line cannot be recycled past itself.
        if (m_lLineItems.Count <= 1)
        {
            return;
        }
        int line = front ? 0 : m_lLineItems.Count - 1;                      //从哪一边开始移动
        int opposite = front ?  m_lLineItems.Count - 1 : 0;              //保留哪一边
        int nextLine = m_lLineIndex[line] + (front ? 1 : -1) * m_lLineIndex.Count;      //由这边来算另一边
        int moveLine = m_lLineIndex[line];

        // A target equal to maxLine passes; its slots fall past the data and are hidden below.
        if (nextLine < 0 || nextLine > maxLine)
        {
            Debug.Log("Invalid line:" + nextLine);
            return;
        }

        m_lLineIndex.RemoveAt(line);
        m_lLineIndex.Insert(opposite, nextLine);

        List<UIDragBaseItem> list = m_lLineItems[line];
        if (m_bHorizontal)
        {
            foreach (UIDragBaseItem item in list)
            {
                // Shifts the line by the whole pool length along the scroll axis, for example 11
                // lines of 100 move it 1100 units, placing it just beyond the opposite end.
                item.transform.localPosition += new Vector3(m_lLineItems.Count * cellWidth, 0, 0) * -m_nAlignFlag * (front ? 1 : -1);
            }
        }
        else
        {
            foreach (UIDragBaseItem item in list)
            {
                item.transform.localPosition += new Vector3(0, m_lLineItems.Count * cellHeight, 0) * -m_nAlignFlag * (front ? 1 : -1);
            }
        }

        for (int index = 0; index < list.Count; index++)
        {
            // Slots with data are rebound and re-highlighted from selectedIndex; slots past the
            // data are hidden.
            if (nextLine * maxPerLine + index < m_lData.Count)
            {
                list[index].Data = m_lData[nextLine * maxPerLine + index];
                list[index].gameObject.SetActive(true);

                if (selectedIndex.Contains(nextLine * maxPerLine + index))
                {
                    list[index].Select(true);
                }
                else
                {
                    list[index].Select(false);
                }
            }
            else
            {
                list[index].gameObject.SetActive(false);
            }
        }

        // The widget list moves to the same end as its index above, keeping both lists parallel.
        m_lLineItems.RemoveAt(line);
        m_lLineItems.Insert(opposite, list);

    }

    private void RefreshData()
    {
        // Refreshes m_kAlignPos; the pool already exists, so nothing is cloned here.
        InitPos();
        // Offset that brings the head line back onto m_kAlignPos along the scroll axis; the
        // cross-axis part is zeroed so slot columns keep their places.
        Vector3 tempVec = m_kAlignPos - m_lLineItems[0][0].transform.localPosition;
        Vector3 old = m_kDraggablePanel.transform.localPosition;
        Vector4 oldClip = m_kPanel.clipRange;

        if (m_bHorizontal)
        {
            tempVec.y = 0;
        }
        else
        {
            tempVec.x = 0;
        }

        m_kDraggablePanel.transform.localPosition = old;
        m_kPanel.clipRange = oldClip;
        // Line indices restart at 0, so the pool is rebound from the first data line upward.
        m_lLineIndex.Clear();

        for (int i = 0; i < m_lLineItems.Count;i++)
        {
            int childCount = m_lLineItems[i].Count;
            m_lLineIndex.Add(i);

            int j = 0;
            // The first loop binds data while it lasts; the second only repositions leftover
            // widgets so the grid stays aligned.
            for (; j < childCount && i * maxPerLine + j < m_lData.Count; ++j)
            {
                m_lLineItems[i][j].transform.localPosition += tempVec;
                m_lLineItems[i][j].Data = m_lData[i * maxPerLine + j];

                // Old selection highlights are cleared when nothing is selected; otherwise
                // widgets take their Select state from selectedIndex.
                if (null == selectedIndex || selectedIndex.Count < 1)
                {
                    m_lLineItems[i][j].Select(false);
                }
                else
                {
                    m_lLineItems[i][j].Select(selectedIndex.Contains(i * maxPerLine + j));
                }
                m_lLineItems[i][j].gameObject.SetActive(true);
            }
            for (; j < childCount; ++j)
            {
                m_lLineItems[i][j].transform.localPosition += tempVec;
            }
        }

        // Number of lines rounded up: 7 items at 3 per line give 2 + 1 = 3.
        maxLine = m_lData.Count / maxPerLine + (m_lData.Count % maxPerLine == 0 ? 0 : 1);
        int tmpIndex = 0;
        // Counts widgets in pool order and hides every widget beyond the data count; 5 items in a
        // 22-widget pool leave widgets 6 to 22 hidden.
        foreach (List<UIDragBaseItem> tmpList in m_lLineItems)
        {
            foreach (UIDragBaseItem tmpBase in tmpList)
            {
                tmpIndex++;
                if (tmpIndex > m_lData.Count)
                {
                    tmpBase.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 延迟刷新每一行物品
    /// 选择状态一致
    /// </summary>
    private void UpdateSelect()
    {
        if (m_kSelectSet.Count == 0)
        {
            return;
        }

        // Each flush first calls Move with the DoMove flag, where true recycles the head line to
        // the tail and false tries the reverse, and then resets the flag.
        Move(m_bFront);
        m_bFront = false;

        foreach (KeyValuePair<int, bool> value in m_kSelectSet)
        {
            int index = value.Key;
            bool selected = value.Value;

            // Index -1 and changes that match the current state are skipped without a
            // notification.
            if (index == -1 || (selectedIndex.Contains(index) == selected))
            {
                continue;
            }

            if (selected)
            {
                selectedIndex.Add(index);
            }
            else
            {
                selectedIndex.Remove(index);
            }

            if (index < m_lLineIndex[0] * maxPerLine ||
                index > (m_lLineIndex[0] + m_lLineIndex.Count) * maxPerLine - 1)
            {
                continue;
            }

            // Converts the data index into a widget line relative to the head line and a slot
            // within it.
            int tmpLine = index / maxPerLine - m_lLineIndex[0];
            int tmpRow = index % maxPerLine;

            m_lLineItems[tmpLine][tmpRow].Select(selected);

            if (null != m_kController)
            {
                object[] args = new object[2];
                if (m_lData.Count > index)
                {
                    args[0] = m_lData[index];
                    // Reported as Select or Cancel according to the queued change.
                    args[1] = selected ? SelectAction.Select : SelectAction.Cancel;
                    m_kController.SendMessage("OnDragItemSelect", args, SendMessageOptions.DontRequireReceiver);
                    Singleton<ScriptMgr>.Instance().CallUIScript(m_kController, "OnDragItemSelect", m_lData[index], selected ? SelectAction.Select : SelectAction.Cancel);
                }
            }
        }

        // Cleared after processing, so each queued change is applied once.
        m_kSelectSet.Clear();
    }

    /// <summary>
    /// Stores the caller's list by reference, so later edits to it show after the next refresh;
    /// null instead clears the list currently held. Selection is cleared unless bKeepSelect is set.
    /// </summary>
    public void SetData(List<object> data, bool bKeepSelect = false)
    {
        m_IsLuaData = false;
        if (null == data)
        {
            m_lData.Clear();
        }
        else
        {
            m_lData = data;
        }
        
        m_bDirty = true;
        if (!bKeepSelect)
        {
            if (null != selectedIndex)
            {
                selectedIndex.Clear();
            }
        }
    }

    /// <summary>
    /// Copies the table's values in enumeration order into a new list and drops the keys; selection
    /// is always cleared.
    /// </summary>
    public void SetDataForLua(LuaTable tb)
    {
        m_IsLuaData = true;
        List<object> tempL = new List<object>();
        if (null != tb)
        {
            foreach (DictionaryEntry de in tb)
            {
                tempL.Add(de.Value);
            }
        }
        if (null == tb)
        {
            m_lData.Clear();
        }
        else
        {
            m_lData = tempL;
        }
        m_bDirty = true;
        if (null != selectedIndex)
        {
            selectedIndex.Clear();
        }
    }

    public List<object> GetData()
    {
        // Returns the live list, not a copy.
        return m_lData;
    }

    /// <summary>
    /// Maps selected indices to their data items and skips indices outside the current data.
    /// </summary>
    public List<object> GetSelected()
    {
        List<object> selectedIndexs = new List<object>();
        foreach (int tmpIndex in selectedIndex)
        {
            if (tmpIndex >= 0 && tmpIndex < m_lData.Count)
            {
                selectedIndexs.Add(m_lData[tmpIndex]);
            }
        }

        return selectedIndexs;
    }

    /// <summary>
    /// Returns the earliest stored selection, which in Single mode is the only one, or -1 when
    /// nothing is selected.
    /// </summary>
    public int GetSelectedIndex()
    {
        if (null == selectedIndex || selectedIndex.Count < 1)
        {
            return -1;
        }
        return selectedIndex[0];
    }

    public List<int> GetMulitSelectedIndex()
    {
        // Returns the live list; changing it changes the selection without updating highlights.
        return selectedIndex;
    }

    /// <summary>
    /// Queues the change for the next Update instead of applying it at once, so it works before the
    /// pool is built.
    /// </summary>
    public void SetSelected(int index, bool select)
    {
        if (m_kSelectSet.ContainsKey(index))
        {
            m_kSelectSet[index] = select;
        }
        else
        {
            m_kSelectSet.Add(index, select);
        }
    }

    /// <summary>
    /// Selects every data index regardless of selectType and maxSelect, notifies the controller for
    /// each item, and highlights those loaded in the pool.
    /// </summary>
    public void SelecteAll()
    {
        selectedIndex.Clear();
        for (int i = 0; i < m_lData.Count; ++i)
        {
            if (null != m_kController)
            {
                object[] args = new object[2];
                args[0] = m_lData[i];
                args[1] = SelectAction.Select;
                m_kController.SendMessage("OnDragItemSelect", args, SendMessageOptions.DontRequireReceiver);
                Singleton<ScriptMgr>.Instance().CallUIScript(m_kController, "OnDragItemSelect", m_lData[i], SelectAction.Select);
            }
            selectedIndex.Add(i);

            int tmpLine = i / maxPerLine - m_lLineIndex[0];
            int tmpRow = i % maxPerLine;

            if (tmpLine >= 0 && tmpLine < m_lLineItems.Count)
            {
                UIDragBaseItem temp = m_lLineItems[tmpLine][tmpRow];
                temp.Select(true);
            }
        }
    }

    /// <summary>
    /// Unhighlights loaded widgets, reports Cancel for indices still inside the data, then empties
    /// the list.
    /// </summary>
    public void ClearSelected()
    {
        foreach (int index in selectedIndex)
        {
            int tmpLine = index / maxPerLine - m_lLineIndex[0];
            int tmpRow = index % maxPerLine;

            if (tmpLine >= 0 && tmpLine < m_lLineItems.Count)
            {
                UIDragBaseItem temp = m_lLineItems[tmpLine][tmpRow];
                temp.Select(false);
            }
            if (null != m_kController && index < m_lData.Count)
            {
                object[] args = new object[2];
                // Only selected indices still within m_lData are reported.
                args[0] = m_lData[index];
                args[1] = SelectAction.Cancel;
                m_kController.SendMessage("OnDragItemSelect", args, SendMessageOptions.DontRequireReceiver);
                Singleton<ScriptMgr>.Instance().CallUIScript(m_kController, "OnDragItemSelect", m_lData[index], SelectAction.Cancel);
            }
        }

        selectedIndex.Clear();
    }

    public float GetPosition()
    {
        // Value computed by GetIndex during the last Update.
        return m_fScrollPosition;
    }

    public void SetDefault(Vector3 vec)
    {
        m_kDefaultPos = vec;
    }

    /// <summary>
    /// Springs the panel toward the position given to SetDefault, reusing an existing SpringPanel
    /// if one is present.
    /// </summary>
    public void SetSpring()
    {
        m_kSpring = gameObject.GetComponent<SpringPanel>();
        if (null == m_kSpring)
        {
            m_kSpring = gameObject.AddComponent<SpringPanel>();
        }
        m_kSpring.target = m_kDefaultPos;
        m_kSpring.enabled = true;
    }

    public void SetChildInCenter(float fStrength)
    {
        // The component is added and configured only once; later calls do not change its strength.
        if (null == gameObject.GetComponent<UICenterOnChild>())
        {
            UICenterOnChild tmpChild = gameObject.AddComponent<UICenterOnChild>();
            if (null != tmpChild)
            {
                tmpChild.springStrength = fStrength;
            }
            tmpChild.enabled = true;
        }
    }    

    /// <summary>
    /// Read only when InitPos builds the pool, so it affects widgets created afterward.
    /// </summary>
    public void SetEnableDraggByItem(bool bFlag)
    {
        m_bCanDrag = bFlag;
    }

    /// <summary>
    /// Keeps an existing template; assigning the first one lets Start continue.
    /// </summary>
    public void SetDragBaseItem(UIDragBaseItem item)
    {
        if (null == m_kCloneItem)
        {
            m_kCloneItem = item;
        }
    }

    public void DoMove()
    {
        // Takes effect in the next UpdateSelect that has queued selections.
        m_bFront = true;
    }
    /// <summary>
    /// Despite the parameter name, true enables the collider; when called before Start, it also
    /// decides whether Start creates it.
    /// </summary>
    public void SetCollider(bool bHide)
    {
        m_bShowCollider = bHide;
        if (null != m_kBox)
        {
            m_kBox.enabled = m_bShowCollider;
        }
    }

    /// <summary>
    /// 0 removes the limit for Multi selection.
    /// </summary>
    public void SetMaxSelectCount(int nCount)
    {
        maxSelect = nCount;
    }
}
