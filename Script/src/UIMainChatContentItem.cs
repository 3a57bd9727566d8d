/*
 * Renders one chat message as a label row, optionally with one inline face icon and a clickable
 * link for an attached card, magic weapon or item. SetData formats the text through SYSChat,
 * places the icon, and measures the wrapped height into m_fOffsetY. It enables the collider only
 * when the message carries items, and the panel reads GetOffset to stack rows. A click on the
 * collider reaches OnShowTip, which deserializes the first attached item again and opens the
 * matching tip window.
 */
using UnityEngine;
using System;

public class UIMainChatContentItem : MonoBehaviour {
	public UIMainChatPanel m_kPanelChat = null;
	public UILabel m_kLabContent = null;
	public UITexture m_kTexFaceIcon = null;
	private Vector3 vHeadPos = new Vector3(-250,0,-2);

	/// <summary>
	/// Click target for the attached item; SetData moves its center past the channel title.
	/// </summary>
	public BoxCollider m_kCollider = null;
	private ChatMessage m_kInfo = null;

	/// <summary>
	/// Vertical space this row needs: the printed height times the label's y scale, plus 5 units of
	/// spacing.
	/// </summary>
	public float m_fOffsetY = 0.0f;

	void Start ()
	{
		// The handler reads m_kInfo at click time, so it follows whatever SetData last stored.
		UIEventListener.Get(m_kCollider.gameObject).onClick 
			+= OnShowTip;

	}

	public void SetData(ChatMessage rInfo)
	{

        // Clear the previous contents first because rows are pooled and reused; on the early
        // returns below the row keeps this empty state and is not activated.
        m_kLabContent.text = string.Empty;
        m_kTexFaceIcon.gameObject.SetActive(false);

        m_kInfo = rInfo;
	    if(m_kInfo == null)
        {
            return;
        }
        if(m_kInfo.m_extraInfo.strContent == string.Empty)
        {
            return;
        }
        
        string sCurMsg = SYSChat.Instance().FormatMsg(m_kInfo.m_extraInfo);

        string strFaceName = SYSChat.Instance().GetFaceNameInMsg(sCurMsg);

        Vector3 vFacePos = Vector3.zero;
        string sStrFormatedMsg = string.Empty;
        // The icon path runs only when a face name was found and actually occurs in the formatted
        // message.
        if (sCurMsg.IndexOf(strFaceName) > -1 && strFaceName != string.Empty)
        {

            // Fills vFacePos with the face location in label units in x and y and a face table key
            // in z, and sStrFormatedMsg with the text to show; a zero vector leaves the icon
            // hidden.
            SYSChat.Instance().GetFacePosByLabel(sCurMsg, m_kLabContent, out vFacePos, out sStrFormatedMsg);
            if (vFacePos != Vector3.zero)
            {
                // Label units are scaled to local space, y is flipped and shifted by one line so
                // the icon sits on the face's line, then the icon is raised 5 units.
                m_kTexFaceIcon.transform.localPosition = m_kLabContent.transform.localPosition +
                new Vector3(vFacePos.x * m_kLabContent.transform.localScale.x, -(vFacePos.y - 1) * m_kLabContent.transform.localScale.y, 0) +
                new Vector3(0,5,0);

	            string sPic = string.Empty;
	            // The z component is truncated to an int and used as the face table key; an
	            // unknown key passes an empty path to the loader.
	            CSVChatFace.Item cData = CSVChatFace.Instance().GetItem((int)vFacePos.z);
	            if(cData != null)
	            {
		            sPic = cData.strPath;
	            }
                RenderUtility.LoadUITexture(m_kTexFaceIcon, sPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexFaceIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            sStrFormatedMsg = sCurMsg;
        }

        m_kLabContent.text = sStrFormatedMsg;

        // Wrapping uses the line width in unscaled font units, matching how the label lays out
        // text, so the measured height counts wrapped lines too.
        string strWrap = m_kLabContent.font.WrapText(m_kLabContent.text, m_kLabContent.lineWidth / m_kLabContent.transform.localScale.x, 0, true);
        
        Vector2 oSize = m_kLabContent.font.CalculatePrintedSize(strWrap, true, UIFont.SymbolStyle.None);

        // Example: a label y scale of 20 and a printed height of 2 gives 5 + 40 = 45.
        m_fOffsetY = 5 + oSize.y * m_kLabContent.transform.localScale.y;

		if(m_kInfo.m_extraInfo.items != null && m_kInfo.m_extraInfo.items.Count > 0)
		{

			string strTitle, strColor;
			// The channel title is measured so the collider starts right after it, 75 units plus
			// the scaled title width from the label origin.
			Singleton<SYSChat>.Instance().GetChatTitleAndColor((EChatMsgType)m_kInfo.m_extraInfo.iChatType, out strTitle, out strColor);
            Vector2 sTitleSize = m_kLabContent.font.CalculatePrintedSize(strTitle, true, UIFont.SymbolStyle.None);
            m_kCollider.center = new Vector3(75 + sTitleSize.x * m_kLabContent.transform.localScale.x, 0.0f, -1.0f);
            m_kCollider.enabled = true;

			// Only the first attached item is considered, here and in OnShowTip.
			int nType = m_kInfo.m_extraInfo.items[0].iType;
			System.IO.MemoryStream ms = new System.IO.MemoryStream(m_kInfo.m_extraInfo.items[0].item);
		    switch (nType)
			{
				case (int)sanguoprotocol.item_type.TI_CARD:
				{
					Card card = new Card();
		            sanguoprotocol.SingleCard pbCard = new sanguoprotocol.SingleCard();
		            pbCard = NetReciever.m_kSerializer.Deserialize(ms, null, typeof(sanguoprotocol.SingleCard)) as sanguoprotocol.SingleCard;
		            card.SetCsvId(pbCard.cardID); 
		        	card.SetAdvancedLevel(pbCard.cardAdvLevel);
				
		            string strCardName = card.Name();
                    // Recolor the bracketed card name with an NGUI color tag; the bracketed name
                    // must match the formatted text exactly or Replace changes nothing.
                    m_kLabContent.text = m_kLabContent.text.Replace("[" + strCardName + "]", "[FF0033][" + strCardName + "][-]");                   
				    break;
				}
				case (int)sanguoprotocol.item_type.TI_MAGICWEAPON:
				{
					sanguoprotocol.OneMagicWeapon pbWp = new sanguoprotocol.OneMagicWeapon();
                    pbWp = NetReciever.m_kSerializer.Deserialize(ms, null, typeof(sanguoprotocol.OneMagicWeapon)) as sanguoprotocol.OneMagicWeapon;
                    MagicWeapon weapon = SYSMagicWeapon.Instance().ParseWeapon(pbWp);
                    weapon.SetEnhanceLev(pbWp.enhanceLev);
                    string strWeaponName = weapon.GetName();
                    if(pbWp.enhanceLev > 0)
                    {
                        // The enhance level is appended as "+N" so the name matches the bracketed
                        // text, e.g. a level-3 weapon becomes "Name+3".
                        strWeaponName += "+" + pbWp.enhanceLev;
                    }

                    m_kLabContent.text = m_kLabContent.text.Replace("[" + strWeaponName + "]", "[0000FF][" + strWeaponName + "][-]");
					break;
				}
			}
		}
		else
		{
			// Messages without items get no click target.
			m_kCollider.enabled = false;
		}

		// Reached only when the content was non-empty; the panel's layout counts a row as shown
		// only once it is active.
		gameObject.SetActive(true);
	}

	private void OnShowTip(GameObject kGo)
	{
		
		
		// Guards against clicks on a row whose message has no items; m_kInfo itself must already
		// be set by SetData.
		if(m_kInfo.m_extraInfo == null ||
			m_kInfo.m_extraInfo.items == null ||
			m_kInfo.m_extraInfo.items.Count < 1)
		{
			return;
		}
		
		int nType = m_kInfo.m_extraInfo.items[0].iType;
		System.IO.MemoryStream ms = new System.IO.MemoryStream(m_kInfo.m_extraInfo.items[0].item);
        switch (nType)
        {
		case (int)sanguoprotocol.item_type.TI_CARD:
		{
				sanguoprotocol.SingleCard pbCard = new sanguoprotocol.SingleCard();
        		pbCard = NetReciever.m_kSerializer.Deserialize(ms, null, typeof(sanguoprotocol.SingleCard)) as sanguoprotocol.SingleCard;

                GameObject kCardTip = ResourceMgr.LoadUIResources("UI/UI_Card_Tip_Prefab");
	            if (kCardTip == null)
	            {
		            return;
	            }
    			
                UICardTip uiTip = kCardTip.GetComponent<UICardTip>();
                if (uiTip == null)
                {
                    return;
                }
				// Each tip is centered with z -1 so it sits in front of the chat rows.
				kCardTip.transform.localPosition = new Vector3(0.0f,0.0f,-1.0f);
                Card kCard = new Card();
                kCard.SetCsvId(pbCard.cardID);
        		kCard.SetAdvancedLevel(pbCard.cardAdvLevel);
				kCard.SetLevel(pbCard.caredLevel);
				uiTip.SetData(pbCard, kCard, 0, false);
				break;
		}
        case (int)sanguoprotocol.item_type.TI_MAGICWEAPON:
        {
				sanguoprotocol.OneMagicWeapon pbWp = new sanguoprotocol.OneMagicWeapon();
        		pbWp = NetReciever.m_kSerializer.Deserialize(ms, null, typeof(sanguoprotocol.OneMagicWeapon)) as sanguoprotocol.OneMagicWeapon;

				MagicWeapon weapon = SYSMagicWeapon.Instance().ParseWeapon(pbWp);
		        GameObject kWTip = Singleton<UIManager>.Instance().ShowTip();
		        if (kWTip == null)
		        {
			        return;
		        }

				kWTip.transform.localPosition = new Vector3(0.0f,0.0f,-1.0f);
				
		        UITip kTip = kWTip.GetComponent<UITip>();
		        if (kTip == null)
		        {
			        return;
		        }
		        kTip.SetWeapon(weapon);
				break;
        }
		case (int)sanguoprotocol.item_type.TI_ITEM:
		{
				sanguoprotocol.Item pbRune = new sanguoprotocol.Item();
        		pbRune = NetReciever.m_kSerializer.Deserialize(ms, null, typeof(sanguoprotocol.Item)) as sanguoprotocol.Item;
				RuneInfo runeInfo = SYSRuneSystem.Instance().ParseRune(pbRune);
				UIRuneTip tmpTip = SYSRuneSystem.GetUIRuneTip(true);
				if (tmpTip == null)
				{
					return;
				}
				
				tmpTip.gameObject.transform.localPosition = new Vector3( 0.0f, 0.0f, -1.0f );

				tmpTip.SetData(runeInfo, true, true);
				break;
		}
        }
	}

	public Vector3 GetOffset()
	{
		return new Vector3(0,m_fOffsetY,0);
	}

    /// <summary>
    /// The label's y scale, the same factor SetData applies to the printed height, taken for a
    /// single line.
    /// </summary>
    public Vector3 GetOneLineOffset()
    {
        return new Vector3(0, m_kLabContent.transform.localScale.y, 0);
    }
}
