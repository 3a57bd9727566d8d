/*
 * First card choice screen built around four card buttons. Start wires the handlers, caches each
 * button's collider, and hides the confirm panel. It then loads the name and card art for the
 * CSVFirstCard rows keyed 0 onward. Clicking card i records i, opens the confirm panel with a big
 * card, skill voice and text, and disables the button colliders. Cancel hides the panel and
 * re-enables the colliders. OK sends CSPickFirstCard with the index and closes the UI. OnEnable
 * and OnDisable hide and restore the main UI.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;


public class UIFirstCardSelect : MonoBehaviour
{
    /// <summary>
    /// Sizes both the button and collider arrays; Start indexes m_kBtnChar up to this count, so the
    /// inspector must supply at least four buttons.
    /// </summary>
    private const int m_nCardCount = 4;

    public GameObject m_kBtnCharSelectOK;
    public GameObject[] m_kBtnChar = new GameObject[m_nCardCount];
    public GameObject m_kBtnCancel;
    public GameObject m_kConfirmPanel;

    public GameObject m_kCardDummy;
    public List<UITexture> m_kTexList;
    public List<UITexture> m_kTexName;
    public UILabel m_kLabDesc;

    private UIRemoteCard m_kUICard;

    /// <summary>
    /// Filled in Start with the first collider found on each button or its children.
    /// </summary>
    private Collider[] m_kColliders = new BoxCollider[m_nCardCount];

    private int m_nCharSelected = -1;

    void Start()
    {
        foreach (GameObject go in m_kBtnChar)
        {
            UIEventListener.Get(go).onClick += OnCharBtnClick;
        }
        UIEventListener.Get(m_kBtnCharSelectOK).onClick += OnCharSelectOK;
        UIEventListener.Get(m_kBtnCancel).onClick += OnCancel;

        for (int i = 0; i < m_nCardCount; ++i)
        {
            m_kColliders[i] = m_kBtnChar[i].GetComponentInChildren<Collider>();
        }

        _setShowItem(false);

        // The list position doubles as the CSVFirstCard key, and m_kTexName is indexed in step, so
        // it must be at least as long as m_kTexList.
        for (int i = 0; i < m_kTexList.Count; i++)
        {
            CSVFirstCard.Item item = CSVFirstCard.Instance().GetItem(i);
            if (item == null)
            {
                continue;
            }

            RenderUtility.LoadUITexture(m_kTexName[i],item.strCardName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexName[i].MakePixelPerfect();
            CSVCard.Item cardItem = CSVCard.Instance().GetItem(item.nCardID);

            if (cardItem != null)
            {
                RenderUtility.LoadUITexture(
                    m_kTexList[i],
                    cardItem.strCard,
                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                    "Common/Bg/Transparent");
                m_kTexList[i].transform.localScale = new Vector3(380f, 635f, 1.0f);
            }
        }           

    }

    void OnEnable()
    {
        UIMain.FireSetMainUIActive(false);
    }

    void OnDisable()
    {
        UIMain.FireSetMainUIActive(true);
    }

    void OnDestroy()
    {

    }

    void Update()
    {

    }

    void OnCharBtnClick(GameObject kGo)
    {
        // The index is the clicked object's position in m_kBtnChar; an object not in the array
        // would yield the array length.
        int nIndex = 0;
        foreach (GameObject go in m_kBtnChar)
        {
            if (kGo == go)
            {
                break;
            }
            ++nIndex;
        }

        m_nCharSelected = nIndex;

        _setShowItem(true);
        _loadCard(nIndex);
        _enableItemColliders(false);

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_OPEN_UI, "charCreateScene/cardFlyIn", false, 1.0f, null);
    }

    void _loadCard(int nIndex)
    {
        int nCardId = 0;

        CSVFirstCard.Item item = CSVFirstCard.Instance().GetItem(nIndex);
        if (item != null)
        {
            nCardId = item.nCardID;
        }

        // The big card is created once, parented to the dummy and reused for later clicks; its
        // collider is turned off so it does not take clicks.
        if (m_kUICard == null)
        {
            m_kUICard = UICardFactory.GetUIRemoteCard();
            m_kUICard.gameObject.transform.parent = m_kCardDummy.transform;
            m_kUICard.gameObject.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
            m_kUICard.gameObject.transform.localPosition = new Vector3(0, 0, 0);

            m_kUICard.gameObject.collider.enabled = false;
        }

        Card card = new Card(nCardId, 1, 0);
        m_kUICard.SetReomoteCard(card, null, null, EBigCardDisplayType.DT_Big);
        m_kUICard.gameObject.SetActive(true);

        // Replays the dummy's animation so each selection shows the fly-in again.
        ResourceMgr.ReplayAnimation(m_kCardDummy);

        CSVCard.Item cardItem = CSVCard.Instance().GetItem(nCardId);
        if (cardItem != null)
        {
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_UI_WIDGET, cardItem.strSkillVoice, 
                false, 1.0f, null);
        }

        // The description joins the row text, the skill text and the card story, each headed by a
        // localized label.
        m_kLabDesc.text = item.strCardDesc;
        m_kLabDesc.text += "\n\n" + ConstString.BuduiUI_WarriorSkill + ": \n" + Singleton<SYSCardSystem>.Instance().GetFakeCardSkillDesc(card);
        m_kLabDesc.text += "\n\n" + ConstString.BuduiUI_WarriorStory + ": \n" + card.Desc();
    }

    void _setShowItem(bool bShow)
    {
        m_kConfirmPanel.SetActive(bShow);
    }

    void OnCharSelectOK(GameObject kGO)
    {
        CSPickFirstCard send = new CSPickFirstCard();

        send.prototype = (int)ProtocolType.CS_PICK_FIRST_CARD;
        // The button index, which is also the CSVFirstCard key, is sent, not the card id it maps
        // to.
        send.cardcsvid = m_nCharSelected;

        Game.Instance().GetNetMsgSender().Send(send, send.prototype);

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "Common/ceremony", false, 1.0f, null);
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_PICK_FIRST_CARD);
    }

    void OnCancel(GameObject kGo)
    {
        _setShowItem(false);
        _enableItemColliders(true);
    }

    /// <summary>
    /// Turned off while the confirm panel is open so no other card can be picked underneath it.
    /// </summary>
    void _enableItemColliders(bool bEnablue)
    {
        foreach(Collider col in m_kColliders)
        {
            col.enabled = bEnablue;
        }
    }
}
