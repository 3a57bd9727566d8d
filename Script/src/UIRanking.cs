/*
 * Ranking screen header carousel with one title per CSVTopList entry, cloned into a grid inside a
 * draggable panel. Each frame Refresh measures every title's horizontal offset from the panel. It
 * scales, raises and recolors each title by how close it is, and picks as the current type the
 * title within half a cell. A change sets a flag that Update turns into a single m_kItem.SetType
 * call. A press released without a drag counts as a click and springs the panel toward the tapped
 * title. The close button closes the screen on release.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRanking : MonoBehaviour {

    private List<CSVTopList.Item> m_CSVRankingItems = new List<CSVTopList.Item>();
	private Dictionary<int, UILabel> m_TitleRank = new Dictionary<int, UILabel>();
	/// <summary>
	/// -1 means no title is selected. Refresh also produces -1 when no title lies within half a
	/// cell.
	/// </summary>
	private int m_curRankType = -1;

	public UIDraggablePanel m_kDragPanelTitle;
	public UIRankingItem m_kItem;
	public UIGrid m_kGrid;
	public GameObject m_kBtnClose;
	public GameObject m_kTitle;
	public SpringPanel m_kSp;

	void Awake()
	{
        // Titles are keyed by the table key, but the label text is chosen by item id. Only ids 0,
        // 1 and 100 get fixed text, and other ids keep the template's text.
        foreach (KeyValuePair<int, CSVTopList.Item> kPair in CSVTopList.Instance().m_kItems)
        {
            m_CSVRankingItems.Add(kPair.Value);

			var gameObject = NGUITools.AddChild(m_kGrid.gameObject, m_kTitle);
			UIEventListener.Get(gameObject).onDrag += OnNameDrag;
			UIEventListener.Get(gameObject).onPress += OnNamePress;

			var kLabel = gameObject.GetComponentInChildren<UILabel>();
            if (kPair.Value.id == 0)
            {
                kLabel.text = ConstString.UI_Rank_Title02;
            }else if(kPair.Value.id == 1)
            {
                kLabel.text = ConstString.UI_Rank_Title03;
            }else if(kPair.Value.id == 100)
            {
                kLabel.text = ConstString.UI_Rank_Title01;
            }

			m_TitleRank.Add(kPair.Key, kLabel);
        }
        
		// The template is destroyed after cloning, so the grid children are the only titles.
		Destroy(m_kTitle);
		m_kTitle = null;

		UIEventListener.Get(m_kBtnClose).onPress += OnClose;
	}

	// Use this for initialization
	void Start () {

		// The grid is shifted one cell left; OnNameClick's target formula is built on this offset.
		m_kGrid.transform.localPosition = new Vector3(-m_kGrid.cellWidth, 0, 0);
	}
	
	void OnReturn()
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Ranking);
	}

	void OnClose(GameObject go, bool press)
	{
		if( !press ) {
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Ranking);
		}
	}

	//--------------------------------------------------------------------------------------------------
	public UIRanking()
	{
	}

	//--------------------------------------------------------------------------------------------------
	void Update () {
		Refresh();
		
		// The flag makes SetType run only when the centered title changes, not every frame.
		if (m_bTypeChanged) {
			m_bTypeChanged = false;
			m_kItem.SetType(m_curRankType);
		}
	}
	
	const string titleFilePath = "UI/Ranking/";
	public Vector3 LableSmallSize;
	public Color LableSmallColor;
	public Vector3 LableNormalSize;
	public Color LableNormalColor;
	
	public float m_fTitleNormalYPos, m_fTitleSmallYPos;
	private bool m_bTypeChanged = false;
	private bool m_bDragged = false;
	
	void Refresh() {
		int curRanked = -1;
		
		foreach (KeyValuePair<int, UILabel> nameTitle in m_TitleRank) {
			UILabel lable = nameTitle.Value;
			Vector3 relativePosition = Utility.CalcRelationPostion (m_kDragPanelTitle.transform, lable.transform.parent);
			float weight = 0;
			// The weight is 1 at the panel origin and falls to 0 one cell away. Example: cellWidth
			// 200 and an offset of 50 give weight 0.75, so size and height move 75% of the way
			// from small to normal.
			if (Mathf.Abs(relativePosition.x) > m_kGrid.cellWidth) {
				weight = 0;
			} else {
				weight = 1 - Mathf.Abs(relativePosition.x) / m_kGrid.cellWidth;
			}
			
			Vector3 lableSize = Vector3.Lerp(LableSmallSize, LableNormalSize, weight);
			float lablePos = m_fTitleSmallYPos + weight * (m_fTitleNormalYPos - m_fTitleSmallYPos);
			
			lable.transform.localScale = lableSize;
			lable.transform.localPosition = new Vector3(lable.transform.localPosition.x, lablePos, lable.transform.localPosition.z);
			
			// Only a title within half a cell becomes current. Titles farther away get the small
			// color, even when their weight is above 0.
			if (Mathf.Abs(relativePosition.x) < m_kGrid.cellWidth * 0.5f) {				
				curRanked = nameTitle.Key;
				lable.color = LableNormalColor;
			} else {
				lable.color = LableSmallColor;
			}
		}
		
		if (curRanked != m_curRankType) {
			m_bTypeChanged = true;
			m_curRankType = curRanked;
		}
	}
	
	void OnNameClick(GameObject go) {	
		
		// targetIndex counts position in the dictionary's enumeration order, which is also the
		// order the titles were cloned into the grid.
		int index = 0;
		int targetIndex = -1;
		int targetRank = -1;
		foreach(KeyValuePair<int, UILabel> item in m_TitleRank)
		{
			if (item.Value.transform.parent.gameObject == go) {
				targetIndex = index;
				targetRank = item.Key;
				break;
			}
			index++;
		}
		
		// Tapping the current title or an unknown object does nothing.
		if (m_curRankType == targetRank || targetRank == -1) {
			return;
		}
		
		// Example: cellWidth 200 and index 3 give a spring target x of -400. Index 1 gives 0.
		float posx = (targetIndex - 1)*m_kGrid.cellWidth;
		m_kSp.target.x = -posx;
		m_kSp.enabled = true;
	}
	
	void OnNamePress( GameObject go , bool bPress ) {
		// The press is forwarded so the panel still drags and springs normally. The drag flag is
		// reset on press and set by OnNameDrag, so a release after dragging is not treated as a
		// click.
		m_kDragPanelTitle.Press( bPress );
		
		if( bPress ) {
			m_bDragged = false;
		}
		else if( !m_bDragged ) {
			OnNameClick(go);
		}
	}
	
	void OnNameDrag( GameObject go , Vector2 fDelta ) {
		m_bDragged = true;
		m_kDragPanelTitle.Drag();
	}
}
//--------------------------------------------------------------------------------------------------
