/*
 * Clones an item under the grid of a horizontal drag panel and binds the clone's
 * UIDragPanelContents to the UIDraggablePanel on the grid's parent.
 */
using UnityEngine;

/// <summary>
/// 自动水平方向的Grid布局，使用前需要先设定好UIGrid的属性，以及grid是水平方向的排列，DragPanel也是水平方向的
/// </summary>
public class UIStoreDragglePanelController : MonoBehaviour
{

    public GameObject m_kGrid;

    public UIGrid m_kUIGrid;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 把需要的数据Item克隆出来，加到DragPanel上面来，
    /// </summary>
    /// <param name="cloneItem">需要使用的统一资源</param>
    public GameObject AddItemToClip(GameObject cloneItem)
    {
        if(m_kUIGrid == null)
        {
            return null;
        }

        GameObject item = NGUITools.AddChild(m_kGrid, cloneItem);
        // Each call moves the template itself, not the clone, one cell width plus 10 to the right
        // and sets its y to 0; with a cellWidth of 200 the template's x grows by 210 per call.
        Vector3 aCloneLocalPosition = cloneItem.transform.localPosition;
        aCloneLocalPosition.x = aCloneLocalPosition.x + (m_kUIGrid.cellWidth + 10);
        aCloneLocalPosition.y = 0;
        cloneItem.transform.localPosition = aCloneLocalPosition;

        item.GetComponent<UIDragPanelContents>().draggablePanel = m_kGrid.transform.parent.gameObject.GetComponent<UIDraggablePanel>();
        return item;
    }
}
