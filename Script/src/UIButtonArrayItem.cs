/*
 * A button item that passes its integer content to a dealer delegate when clicked. It also shows a
 * limit number, loads a texture by name and toggles an effect object.
 */
using UnityEngine;

public class UIButtonArrayItem : MonoBehaviour {

	public UITexture m_kTexBox;
	public UILabel m_kLabLimit;
	public GameObject m_kFx;

	private OnClickRspond m_kClickDealer;
	private int m_kItemContent;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnClick()
	{
		// SetDealer must have been called before a click arrives. The dealer receives the content
		// stored by SetParam(int, int).
		m_kClickDealer(m_kItemContent);
	}

	// Interface
	public delegate void OnClickRspond(int iItemContent);
	
	public void SetDealer(OnClickRspond dealer)
	{
		m_kClickDealer = dealer;
	}

	public void SetParam(int content, int nLimit)
	{
		m_kItemContent = content;
		m_kLabLimit.text = nLimit.ToString();
	}

	public void SetParam(string strName)
	{
		// Loads the texture from Common/Button/ plus the given name, also passing
		// Common/Bg/Transparent.
		RenderUtility.LoadUITexture(m_kTexBox, "Common/Button/"+strName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
	}
	public void SetFxState(bool flag)
	{
		m_kFx.SetActive(flag);
	}
}
