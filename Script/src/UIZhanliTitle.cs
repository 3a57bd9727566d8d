/*
 * Shows a level badge in one of two layouts. SetData stores the level and layout type, clamps the
 * level, rebuilds the visuals through RefreshUI and then activates the object. Layout 1 loads a
 * background texture named via CSVZhanliLevel and a number sprite placed by SDK language; layout 2
 * loads two word textures and places the number to the right of the level texture.
 */
using UnityEngine;

public class UIZhanliTitle : MonoBehaviour
{
	public GameObject m_kObjType1;
	public UITexture m_kTexZhanliBg;
	public UISprite m_kSprZhanliNum;
	public GameObject m_kObjType2;
	public UITexture m_kTexZhanliLevel;
	public UITexture m_kTexZhanliNum;

	public int m_nZhanliLevel;
	private int m_nType = 1;    // 1是右上角显示的，2是升级时候靠左显示的

	private float fOffset;

	void Start()
	{
	}

	void RefreshUI()
	{
		// Each branch shows its own root and hides the other; a type other than 1 or 2 changes
		// nothing.
		if (m_nType == 1)
		{
			m_kObjType1.SetActive(true);
			m_kObjType2.SetActive(false);

			string kName = string.Empty;
			CSVZhanliLevel.Instance().GetCityText(m_nZhanliLevel, ref kName);
			RenderUtility.LoadUITexture(m_kTexZhanliBg, "UI/PlayerName/" + kName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			m_kTexZhanliBg.MakePixelPerfect();
			m_kSprZhanliNum.spriteName = SYSInfoSystem.Instance().GetZhanliSpriteNum(m_nZhanliLevel);

			// A language not listed here keeps the sprite's current position.
			switch (Singleton<SdkInterface>.Instance().Data.Language)
			{
			case RegionLanguage.SimpleChinese:
			case RegionLanguage.TraditionalChinese:
			case RegionLanguage.Korean:
				m_kSprZhanliNum.transform.localPosition = new Vector3(5, 1, 0);
				break;
			case RegionLanguage.Japanese:
				m_kSprZhanliNum.transform.localPosition = new Vector3(30, 3, 0);
				break;
			case RegionLanguage.Thailand:
				m_kSprZhanliNum.transform.localPosition = new Vector3(23, 1, 0);
				break;
			case RegionLanguage.English:
				m_kSprZhanliNum.transform.localPosition = new Vector3(37, 3, 0);
				break;
			case RegionLanguage.Vietnam:
				m_kSprZhanliNum.transform.localPosition = new Vector3(23, 1, 0);
				break;
			}

			m_kSprZhanliNum.MakePixelPerfect();
		}
		else if (m_nType == 2)
		{
			m_kObjType1.SetActive(false);
			m_kObjType2.SetActive(true);

			string kName = SYSInfoSystem.Instance().GetZhanliUITextName(m_nZhanliLevel);
			RenderUtility.LoadUITexture(m_kTexZhanliLevel, "_Word/" + kName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			RenderUtility.LoadUITexture(m_kTexZhanliNum, "_Word/Zhanli" + m_nZhanliLevel, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			m_kTexZhanliLevel.MakePixelPerfect();
			// Shrinks the pixel-perfect size to 60 percent.
			m_kTexZhanliLevel.transform.localScale = new Vector3(m_kTexZhanliLevel.transform.localScale.x * 0.6f, m_kTexZhanliLevel.transform.localScale.y * 0.6f, 1.0f);
			m_kTexZhanliNum.transform.localScale = new Vector3(40, 40, 1.0f);
			// The x scales are used as widths: a level texture scaled to 120 and the number's 40
			// give (120+40)/2-5 = 75, so with centred pivots the number sits just right of the
			// level texture and overlaps it by 5.
			float fOffsetX = (m_kTexZhanliLevel.transform.localScale.x + m_kTexZhanliNum.transform.localScale.x) / 2 - 5;
			m_kTexZhanliNum.transform.localPosition = m_kTexZhanliLevel.transform.localPosition + new Vector3(fOffsetX, 0, 0);
		}
	}

	public void SetData(int nZhanliLevel, int nType = 1)
	{
		m_nZhanliLevel = nZhanliLevel;
		m_nType = nType;
		// Levels below 1, such as 0 or -3, are shown as level 1.
		if (m_nZhanliLevel < 1) 
			m_nZhanliLevel = 1;
		RefreshUI();

		this.gameObject.SetActive(true);
	}

	void Update()
	{
	}
}
