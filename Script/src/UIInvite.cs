/*
 * Shows a panel with two reward actions, invite and share, whose state is polled every frame from
 * SYSInfoSystem. Start wires the three buttons: invite and share each call an SdkInterface method
 * and send a game event, and exit closes the UI. Update compares a cached done-flag and mail index
 * for each action against SYSInfoSystem and rebuilds that half of the panel only when either value
 * has changed. A rebuild looks up the mail row by index and takes the first attachment whose type
 * matches. That attachment supplies the reward icon and text, and the button is then switched to
 * its enabled or done look.
 */
using UnityEngine;

public class UIInvite : MonoBehaviour
{
    public GameObject m_kBtnExit;
    public GameObject m_kBtnInvite;
    public GameObject m_kBtnShare;
    public UILabel m_kLabelBtnInvite;
    public UILabel m_kLabelBtnShare;
    public UILabel m_kLabelInvite;
    public UILabel m_kLabelShare;
    public UISprite m_kSpriteRewardInvite;
    public UISprite m_kSpriteRewardShare;
    public UISprite m_kSpriteBtnInvite;
    public UISprite m_kSpriteBtnShare;
    public GameObject m_kShareNode;
    public GameObject m_kInviteNode;
    public UILabel m_klabDes;
	private bool m_bHasInvited = false;
	private bool m_bHasShared = false;
	/// <summary>
	/// The indices start at -1 and the flags at false, so the first Update rebuilds both halves
	/// unless SYSInfoSystem also reports false with index -1.
	/// </summary>
	private int m_nInviteIndex = -1;
	private int m_nShareIndex = -1;

    private void Awake()
    {
        var des = ConstString.UI_INVITE_Content1 + ConstString.UI_INVITE_Content2 + "\n\n" + ConstString.UI_INVITE_Content3 + ConstString.UI_INVITE_Content4;
        // The spacing is set on the label's font object itself, not on this label alone.
        m_klabDes.font.verticalSpacing = 10;
        // The two literal "\n" breaks from the concatenation are converted to the platform newline
        // before display.
        m_klabDes.text = des.Replace("\n", System.Environment.NewLine);
    }

    private void Start()
    {
		UIEventListener.Get(m_kBtnInvite).onClick += OnClickInvite;
        UIEventListener.Get(m_kBtnShare).onClick += OnClickShare;
        UIEventListener.Get(m_kBtnExit).onClick += OnExit;
    }

    private void Update()
    {
		UpdateInvite();
        UpdateShare();
    }

    /// <summary>
    /// Does the same as OnExit but takes no clicked object, so it can be invoked without a button.
    /// </summary>
    private void OnReturn()
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_Invite);
    }

    private void OnExit(GameObject kGo)
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_Invite);
    }

	private void OnClickInvite(GameObject go)
	{
		SdkInterface.Instance().DoSomething5();
        SYSEventSystem.Instance().SendGameEvent((int)EGameEvent.EG_SHARE, 0);
	}

    private void OnClickShare(GameObject go)
    {
        SdkInterface.Instance().DoSomething4();
        SYSEventSystem.Instance().SendGameEvent((int)EGameEvent.EG_SHARE_FB, 0);
    }

    private void UpdateInvite()
    {
		// Cheap per-frame check. The caches are overwritten before the mail lookup, so if the mail
		// row or attachment table is missing, the method returns with the buttons untouched. It
		// does not retry until the flag or index changes again.
		if (( m_bHasInvited == SYSInfoSystem.Instance().GetInvited()) && (m_nInviteIndex == SYSInfoSystem.Instance().GetInviteIndex()))
			return;
        m_bHasInvited = SYSInfoSystem.Instance().GetInvited();
		m_nInviteIndex = SYSInfoSystem.Instance().GetInviteIndex();
		// Example: invite index 3 gives mail row 3; if its nAttachmentType is 2, the first
		// attachment with nType 2 supplies the icon and the label text.
		CSVMail.Item iMailItem = CSVMail.Instance().GetItem(m_nInviteIndex);
        if (iMailItem == null || CSVMailAttachment.Instance().m_kItems == null)
            return;
		// The first matching entry in the table's enumeration order wins, and break stops the
		// search there.
		foreach (var v in CSVMailAttachment.Instance().m_kItems)
		{
			CSVMailAttachment.Item iAttItem = v.Value;
			if (iAttItem.nType == iMailItem.nAttachmentType)
			{
				m_kSpriteRewardInvite.spriteName = GetAtlasResourceName(iAttItem.nGoodsType);
                // Unknown goods types map to an empty sprite name, so the icon is not resized for
                // them.
                if (m_kSpriteRewardInvite.spriteName != string.Empty)
                {
					m_kSpriteRewardInvite.MakePixelPerfect();
                }

				m_kLabelInvite.text = iAttItem.sParam;
				break;
			}
		}
		// The button state is only applied after a successful mail lookup.
		if (m_bHasInvited)
		{
		    DisableInvite();
		}
		else
		{
		    EnableInvite();
		}
    }

    /// <summary>
    /// Mirrors UpdateInvite, but for the share flag, share index, share icon and share label.
    /// </summary>
    private void UpdateShare()
    {
		if (( m_bHasShared == SYSInfoSystem.Instance().GetShared()) && (m_nShareIndex == SYSInfoSystem.Instance().GetShareIndex()))
			return;
        m_bHasShared = SYSInfoSystem.Instance().GetShared();
		m_nShareIndex = SYSInfoSystem.Instance().GetShareIndex();
		CSVMail.Item iMailItem = CSVMail.Instance().GetItem(m_nShareIndex);
		if (iMailItem == null || CSVMailAttachment.Instance().m_kItems == null)
			return;
		foreach (var v in CSVMailAttachment.Instance().m_kItems)
		{
			CSVMailAttachment.Item iAttItem = v.Value;
			if (iAttItem.nType == iMailItem.nAttachmentType)
			{
				m_kSpriteRewardShare.spriteName = GetAtlasResourceName(iAttItem.nGoodsType);
                if (m_kSpriteRewardShare.spriteName != string.Empty)
                {
                    m_kSpriteRewardShare.MakePixelPerfect();
                }

				m_kLabelShare.text = iAttItem.sParam;
				break;
			}
		}
		if (m_bHasShared)
		{
		    DisableShare();
		}
		else
		{
		    EnableShare();
		}
    }

    /// <summary>
    /// Keeping the collider enabled lets clicks reach the UIEventListener handler registered in
    /// Start.
    /// </summary>
    private void EnableShare()
    {
        m_kLabelBtnShare.text = ConstString.SocialShare;
        m_kSpriteBtnShare.spriteName = "ButtoneConfig03";
        m_kBtnShare.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Turning the collider off stops a second share click once SYSInfoSystem reports the share as
    /// done.
    /// </summary>
    private void DisableShare()
    {
        m_kLabelBtnShare.text = ConstString.SocialShared;
        m_kSpriteBtnShare.spriteName = "ButtoneConfig00";
        m_kBtnShare.GetComponent<Collider>().enabled = false;
    }

    private void EnableInvite()
    {
        m_kLabelBtnInvite.text = ConstString.SocialInvite;
        m_kSpriteBtnInvite.spriteName = "ButtoneConfig03";
        m_kBtnInvite.GetComponent<Collider>().enabled = true;
    }

    private void DisableInvite()
    {
        m_kLabelBtnInvite.text = ConstString.SocialInvited;
        m_kSpriteBtnInvite.spriteName = "ButtoneConfig00";
        m_kBtnInvite.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Maps a reward type to an atlas sprite name. Any type not listed returns string.Empty, which
    /// callers check before MakePixelPerfect.
    /// </summary>
    private string GetAtlasResourceName(int nType)
    {
        switch ((ERewardType)nType)
        {
            case ERewardType.RT_Money:
                return "zuanshi";
            case ERewardType.RT_Junling:
                return "lingpai";
            case ERewardType.RT_CardSoul:
                return "kahun";
            case ERewardType.RT_SilverCoin:
                return "SilverCoin_Tex";
            case ERewardType.RT_GoldCoin:
                return "GoldCoin_Tex";
            default:
                return string.Empty;
        }
    }
}
