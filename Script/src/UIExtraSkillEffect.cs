/*
 * Short-lived popup that shows a big card and a skill name texture, then destroys itself. Init
 * builds the card for the given id under m_kPanelBigCard and sizes the name texture by language.
 * Update destroys the object once 1.5 seconds have passed.
 */
using UnityEngine;

public class UIExtraSkillEffect : MonoBehaviour 
{
    private const float m_fAutoDestroy = 1.50f;

    public GameObject m_kPanelBigCard;
    public UITexture m_kSkillName;

    private UIRemoteCard m_kCard = null;
    private float m_fTime = 0.0f;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        m_fTime += Time.deltaTime;
        // Counts time from the first Update, so the lifetime is independent of when Init is
        // called.
        if (m_fTime > m_fAutoDestroy)
        {
            Destroy(this.gameObject);
        }
	}

    public void Init(int nCardID)
    {
        Card cardData = new Card(nCardID, 1, 0);
        m_kCard = UICardFactory.GetUIRemoteCard();
        m_kCard.SetReomoteCard(cardData, null, null, EBigCardDisplayType.DT_Big);
        m_kCard.gameObject.SetActive(true);
        UIManager.AddChild(m_kPanelBigCard, m_kCard.gameObject);

        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            // These four languages get the tall 240×460 scale; every other language gets the same
            // numbers swapped to 460×240.
            case RegionLanguage.SimpleChinese:
            case RegionLanguage.TraditionalChinese:
            case RegionLanguage.Japanese:
            case RegionLanguage.Korean:
                m_kSkillName.transform.localScale = new Vector3(240f, 460f, 1.0f);
                break;
            default:
                m_kSkillName.transform.localScale = new Vector3(460f, 240f, 1.0f);
                break;
        }

        
    }
}
