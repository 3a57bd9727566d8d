/*
 * Shows the title and text of the story entry for the current task in a panel that closes itself.
 * Outside scene loading, Update polls the task index every frame. When the index changes, it looks
 * up the CSV item and shows it, or hides the panel if there is no item. SetData schedules Close
 * after INTERVAL seconds, and a click on the background closes the panel early.
 */
using UnityEngine;

public class UIOnGoingStory : MonoBehaviour {

    public UILabel m_kRewardLabel;
    public UILabel m_kTitleLabel;

    public GameObject m_kBtnBG;
    public GameObject m_kPanel;

    const float INTERVAL = 2f;
    private int m_nOldTaskID = -1;

	// Use this for initialization
	void Start ()
    {

        UIEventListener.Get(m_kBtnBG).onClick+=OnClickBG;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Game.Instance().IsLoadingScene())
        {
            return;
        }

        if (m_nOldTaskID != Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex())
        {
            UpdateStoryContent();
            // m_nOldTaskID starts at -1, so the first frame that is not loading always fills the
            // panel.
            m_nOldTaskID = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        }
    }

    private void OnClickBG(GameObject go)
    {
        Close();
    }

    private void UpdateStoryContent()
    {
	    int nIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        CSVOnGoingStory.Item  kItem = CSVOnGoingStory.Instance().GetItem(nIndex);
        if(kItem != null)
            SetData(kItem.sTitle,kItem.sContent);
        else
            m_kPanel.SetActive(false);
    }

    private void SetData(string strTitle, string strText)
    {
        m_kRewardLabel.text = strText;
        m_kTitleLabel.text = strTitle;

        m_kPanel.SetActive(true);

        //在一定时间后会自动关闭
        InvokeRepeating("Close", INTERVAL, INTERVAL);
    }


    void Close()
    {
        // This cancels every pending Close, so the repeating invoke fires only once. It also drops
        // schedules left by earlier SetData calls.
        CancelInvoke("Close");
        m_kPanel.SetActive(false);
    }
}
