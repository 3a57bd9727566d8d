// Stand-in for the NGUI UI library: UIGrid, which lays its active children out in cells; CellSnap is the project's centred row.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical, CellSnap }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;
    public bool hideInactive = true;

    bool mStarted;

    void Start() { mStarted = true; Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    // Before Start the layout waits for the first frame, as in NGUI.
    public void Reposition()
    {
        if (!mStarted) { repositionNow = true; return; }
        Transform myTrans = transform;
        int count = 0;
        for (int i = 0; i < myTrans.childCount; ++i)
            if (!hideInactive || myTrans.GetChild(i).gameObject.activeSelf) ++count;
        int perLine = maxPerLine > 0 ? maxPerLine : count, x = 0, y = 0, placed = 0;
        // Unlike NGUI, whose layout also ends by refreshing the scroll bars of any draggable panel
        // above the grid, this stub only places the children.
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (hideInactive && !t.gameObject.activeSelf) continue;
            float depth = t.localPosition.z;
            if (arrangement == Arrangement.Vertical)
                t.localPosition = new Vector3(cellWidth * y, -cellHeight * x, depth);
            else if (arrangement == Arrangement.CellSnap)
            {
                int inLine = Mathf.Min(perLine, count - (placed - x));
                t.localPosition = new Vector3(cellWidth * (x - (inLine - 1) * 0.5f), -cellHeight * y, depth);
            }
            else
                t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
            ++placed;
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}
