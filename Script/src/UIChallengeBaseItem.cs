/*
 * Shows one challenge card slot. SetCardID attaches a portrait created on first use, then shows
 * either the card and its name for a real id or a placeholder for id 0, and activates the slot. A
 * click on a real id stores it in SYSChallengeSystem and sends ShowLevelPanel up the hierarchy.
 */
using ProtoBuf;
using UnityEngine;


public class UIChallengeBaseItem : MonoBehaviour {
    public int m_kCardID;
    public UILabel m_kCardName;
    private UIPortraitById kChallengeCard;
	// Use this for initialization
	void Awake () {

	}

	void Start () 
    {
        // Added with +=, so any other click handlers on the object are kept.
        UIEventListener.Get(gameObject).onClick += OnShowLevelPanel;
    }
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnShowLevelPanel(GameObject kGo)
    {
        // Id 0 is the placeholder slot, and clicking it only shows a notice.
        if(m_kCardID == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Challenge_NotOpen);
            return;
        }
        Singleton<SYSChallengeSystem>.Instance().SetCurCardId(m_kCardID);
        SendMessageUpwards("ShowLevelPanel", m_kCardID);  
    }
	
    public void SetCardID(int nId)
    {
        m_kCardID = nId;

        if(kChallengeCard == null)
        {
            kChallengeCard = UICardFactory.GetUIPortraitById(); 
        }
        // Reparented and reset on each call, so a reused slot keeps its portrait at scale 1 on the
        // slot's origin.
        kChallengeCard.transform.parent = gameObject.transform;
        kChallengeCard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        kChallengeCard.transform.localPosition = new Vector3(0,0, 0);
        if(0 != nId)
        {
            Card kCard = new Card(nId, 1, 0);
            kChallengeCard.SetCard(kCard);
            kChallengeCard.gameObject.SetActive(true);
            m_kCardName.text = "[EE5F00]" + kCard.Name() + "[-]";
        }
        else
        {
            // Placeholder quality is Gold when the player owns no diamond cards, otherwise
            // Diamond.
            int nDiamondCardCount = Singleton<SYSCardSystem>.Instance().GetDiamondCard().Count;
            ECardQuality cardQuality;

            if(nDiamondCardCount <= 0)
            {
                cardQuality = ECardQuality.CQ_Gold;
            }
            else
            {
                cardQuality = ECardQuality.CQ_Diamond;
            }

            kChallengeCard.SetDefaultCard((int)cardQuality);
            kChallengeCard.gameObject.SetActive(true);
            m_kCardName.text = ConstString.UI_Challenge_SecretCard;
        }
        gameObject.SetActive(true);
    }
}
