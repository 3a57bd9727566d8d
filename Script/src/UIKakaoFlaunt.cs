/*
 * Lists Kakao friends so that a card message can be sent to one of them. Fill supplies the message
 * payload and hides the prompt label. OnEnable starts a coroutine, once per successful load, that
 * builds one row per ranked friend over several frames. Update activates only the rows near the
 * visible scroll area. Clicking a row's button opens a confirm panel, and confirming sends the
 * stored payload to that row's account through the SDK and sets the flaunt cooldown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIKakaoFlaunt : MonoBehaviour {

    public UIKakaoFlauntItem m_kItem;
    public GameObject m_kClose;
    public GameObject m_kGrid;
    public GameObject m_kPromptPanel;
    public GameObject m_kConfirm;
    public GameObject m_kCancel;
    public GameObject m_kLabelPrompt;

    //confirm panel
    public GameObject m_kPanelConfirm;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnCancel;
    public UILabel m_kCardName;

    string m_kMessage;
    string m_kKey;
    string m_kTempID;
    byte[] m_kPicture;

    UIKakaoFlauntItem m_kClickItem;
    List<UIKakaoFlauntItem> m_kFlaunts = new List<UIKakaoFlauntItem>();
    /// <summary>
    /// Set only when LoadFriends runs to the end, so hiding and re-showing the panel does not
    /// rebuild the rows.
    /// </summary>
    bool m_bLoaded = false;

    /// <summary>
    /// Running counts of the row deactivations and activations made by Update.
    /// </summary>
    int deactivetime;
    int activetime;

    void Awake()
    {
        UIEventListener.Get(m_kClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
        UIEventListener.Get(m_kBtnCancel).onClick += OnCancel;

        m_kPanelConfirm.SetActive(false);
        m_kLabelPrompt.SetActive(true);
    }

    void OnEnable()
    {
        if(!m_bLoaded)
        {
            // The coroutine is started by name; it resumes building from m_kFlaunts.Count, so rows
            // already built are not duplicated.
            StartCoroutine("LoadFriends");
        }
    }

    IEnumerator LoadFriends()
    {
        List<FriendPlayer_KK> rGameKK = SYSFriendSystemKK.Instance().GetFriendRanks();
        if(rGameKK!=null)
        {
            int i = 0;
            i = m_kFlaunts.Count;
            for(;i<rGameKK.Count;++i)
            {
                Friend_KK rSdkKK = SYSFriendSystemKK.Instance().GetFriendAccountByAid(rGameKK[i].accountID);
                // A friend with no matching account gets no row and skips the yield
                // for that index.
                if (rSdkKK == null)
                    continue;
                GameObject go = NGUITools.AddChild(m_kGrid, m_kItem.gameObject);
                // Rows are positioned by rank index rather than by the grid: with cellHeight 100,
                // index 3 sits at y -300, and a skipped friend leaves its slot empty.
                go.transform.localPosition = new Vector3(0, -m_kGrid.GetComponent<UIGrid>().cellHeight * i, 0);
                UIKakaoFlauntItem item = go.GetComponent<UIKakaoFlauntItem>();
                item.Fill(rSdkKK.user_id, rSdkKK.profile_image_url, rSdkKK.nickname, rGameKK[i].maxZhanli);
                m_kFlaunts.Add(item);
                UIEventListener.Get(item.m_kButton.gameObject).onClick += OnFlauntClick;

                // Yields one frame after each row whose index is a multiple of 10. Rows 0, 10, 20
                // and so on end a frame, so the first frame builds only row 0.
                if(i%10==0)
                {
                    yield return null;
                }
            }
        }
        m_bLoaded = true;
    }

    void Update()
    {
        foreach(UIKakaoFlauntItem item in m_kFlaunts)
        {
            Vector3 pos = item.transform.localPosition;
            // A row stays active while its y plus the scroll parent's y is within 500. For
            // example, a row at -800 under a parent at 600 gives |-200|, so it is shown.
            if(Mathf.Abs(pos.y + m_kGrid.transform.parent.localPosition.y) < 500.0f)
            {
                if(!item.gameObject.activeSelf)
                {
                    item.gameObject.SetActive(true);
                    activetime++;
                }
            }
            else
            {
                if(item.gameObject.activeSelf)
                {
                    item.gameObject.SetActive(false);
                    deactivetime++;
                }
            }
        }
    }

	void OnReturn()
	{
		OnClose(null);
	}

    void OnClose(GameObject go)
    {
        // Only hides the panel; the rows and m_bLoaded persist until the object is destroyed.
        gameObject.SetActive(false);
    }

    void OnFlauntClick(GameObject go)
    {
        foreach(UIKakaoFlauntItem item in m_kFlaunts)
        {
            // The clicked row is found by comparing button GameObjects, and the first match opens
            // the confirm panel.
            if(item.m_kButton.gameObject == go)
            {
                m_kClickItem = item;
                m_kPanelConfirm.SetActive(true);
                break;
            }
        }
    }

    void OnConfirm(GameObject go)
    {
        // Sends the card given to Fill; if Fill never ran, nothing is sent.
        if (m_kKey == null)
        {
            m_kClickItem = null;
            m_kPanelConfirm.SetActive(false);
            return;
        }
        // m_kClickItem was set by OnFlauntClick, which is what opens this panel. The account comes
        // from that row and the rest of the payload from Fill.
        SdkInterface.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoSendMessage,
            new object[] { m_kClickItem.GetAccount(), string.Empty, m_kTempID, m_kPicture, m_kKey, m_kMessage });
        SYSFriendSystemKK.Instance().SetFlauntCD(true);
        m_kClickItem = null;
        m_kPanelConfirm.SetActive(false);
    }

    void OnCancel(GameObject go)
    {
        m_kClickItem = null;
        m_kPanelConfirm.SetActive(false);
    }

    public void Fill(string key, string message, string tempid, byte[] pic)
    {
        m_kKey = key;
        m_kCardName.text = string.Format(ConstString.UI_KAKAO_FLAUNT_CARD, message);
        m_kMessage = message;
        m_kTempID = tempid;
        m_kPicture = pic;

        // Hides the prompt label that Awake shows, once a card payload is available.
        m_kLabelPrompt.SetActive(false);
    }
}
