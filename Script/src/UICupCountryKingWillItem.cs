/*
 * Fills one drag-list row for a follow-count reward tier. The row's data becomes a reward-table
 * item, and the player's own follow count comes from the cup-country system. From these two the
 * row sets the reward icon, the detail text, the progress counter and the finished or unfinished
 * badge. The icon is made on the first refresh and reused after that.
 */
using UnityEngine;

public class UICupCountryKingWillItem : UIDragBaseItem {

	public GameObject m_kObjRes;
	public UILabel m_kLabDetail;
	public UILabel m_kLabStateCount;
	public UITexture m_kTexFinish;
	public UILabel m_kLabFinish;


	private CSVCupCountryFollowKingWill.Item m_kData = null;

	private int m_nMyCount = 0;

	private UIResIcon m_kIcon = null;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs whenever the row is given data. It reads the player's current count again each time, so
	/// a refreshed row shows the latest progress.
	/// </summary>
	protected override void RefreshData() {

		m_kData = Data as CSVCupCountryFollowKingWill.Item;

		m_nMyCount = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo().followKingWillCount;

		//get res icon
		if( m_kIcon == null ) {
			// The icon is parented under m_kObjRes, scaled to 0.7 and moved -1 on z. This happens
			// only once per row.
			m_kIcon = SYSInfoSystem.Instance().GetResIcon();
			m_kIcon.transform.parent = m_kObjRes.transform;
			m_kIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
			m_kIcon.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
		}
		var res = SYSInfoSystem.Instance().FillMailAttachment( m_kData.nMailReward );
		// Only the first resource of the mail reward is shown in the icon.
		m_kIcon.SetResData(res[0] );
		m_kIcon.gameObject.SetActive(true);

		m_kLabDetail.text = string.Format(ConstString.UI_CupCountry_Text02, m_kData.nZhangongRate);

		m_kLabStateCount.text = "[f3c600]" + m_nMyCount + "/"+ m_kData.nFollowCount + "[-]";

		// The tier counts as finished once the player's count reaches the target. For example, 5/5
		// and 6/5 both load the finished badge, while 4/5 loads the other one.
		if( m_nMyCount >= m_kData.nFollowCount ) {
			RenderUtility.LoadUITexture(m_kTexFinish, @"UI/WorldWar/bg_wancheng02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, @"Common/Bg/Transparent");
			m_kLabFinish.text = ConstString.UT_Gift_Notice06;
		}
		else {
			RenderUtility.LoadUITexture(m_kTexFinish, @"UI/WorldWar/bg_wancheng01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, @"Common/Bg/Transparent");
			m_kLabFinish.text = ConstString.UT_Gift_Notice05;
		}
	}
	
}
