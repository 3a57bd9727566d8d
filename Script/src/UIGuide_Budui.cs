/*
 * A four-step guide through the troop screens, driven by clicks on the step objects in m_kGoList.
 * Update wires itself to UIMain on the first frame and finds UIBudui and UICardSelect as they
 * appear. Each step click triggers the matching action on those screens, then hides its step
 * object and shows the next. Finishing reports guide type 4, closes the guide and destroys this
 * object.
 */
using UnityEngine;

public class UIGuide_Budui : UIGuideBase 
{
    public GameObject[] m_kGoList = new GameObject[4];

    public GameObject m_kBtnBuidui;
    public GameObject m_kBtn;
    private UIMain m_kUIMain = null;
    private UIBudui m_kUIBudui = null;
    private UICardSelect m_kUICardSelect = null;

    private int m_nCurStep = 0;
    private int m_nTestStep = 0;
    
    void Awake()
    {
        for (int i = 0; i < m_kGoList.Length; ++i)
        {
            UIEventListener.Get(m_kGoList[i]).onClick += OnBtnClick;
        }
    }

    public void Update()
    {
        if (m_kUIMain == null)
        {
            m_kUIMain = FindObjectOfType<UIMain>();

            // On the first frame a copy of the main troop button is placed under step 0 at the
            // real button's position with z of -1, and step 0's collider and m_kBtnBuidui are
            // moved to the same spot.
            Transform kBtnTransform = NGUITools.AddChild(m_kGoList[0], m_kUIMain.m_kBtnTroop).transform;
            kBtnTransform.localPosition = new Vector3(
                m_kUIMain.m_kBtnTroop.transform.localPosition.x,
                m_kUIMain.m_kBtnTroop.transform.localPosition.y,
                -1);

            m_kGoList[0].SetActive(true);
            m_kGoList[0].GetComponent<BoxCollider>().center = kBtnTransform.localPosition;
            m_kBtnBuidui.transform.localPosition = kBtnTransform.localPosition;
        }

        if (m_kUIBudui == null)
        {
            m_kUIBudui = FindObjectOfType<UIBudui>();
        }

        if (m_kUICardSelect == null)
        {
            m_kUICardSelect = FindObjectOfType<UICardSelect>();
        }
    }

    public override void Show(GameObject kParent)
    {
        m_kParent = kParent;
        UIEventListener.Get(m_kBtn).onClick += OnBtnBGClick;
        gameObject.SetActive(true);
    }

    void OnBtnBGClick(GameObject go)
    {
        m_nTestStep++;
        // Background clicks are an escape route: with four steps, the ninth click finishes the
        // guide.
        if (m_nTestStep > m_kGoList.Length * 2)
        {
            GuideFinish();
        }
    }

    void OnBtnClick(GameObject kGo)
    {
        // A click after the last step finishes instead of indexing past the list.
        if (m_nCurStep >= m_kGoList.Length)
        {
            GuideFinish();
            return;
        }

        switch (m_nCurStep)
        {
            case 0:
                m_kUIMain.GuideBudui();
                break;
            case 1:
                // Steps 1 to 3 pass the current step number on to the screen that handles it.
                m_kUIBudui.GuideBuduiSelect(m_nCurStep);
                break;
            case 2:
            case 3:
                m_kUICardSelect.GuideBuduiSelect(m_nCurStep);
                break;
        }
        // The current step is hidden before the index advances, then the next one is shown or the
        // guide ends.
        m_kGoList[m_nCurStep++].SetActive(false);
        if (m_nCurStep < m_kGoList.Length)
        {
            m_kGoList[m_nCurStep].SetActive(true);
        }
        else
            GuideFinish();
    }

    void GuideFinish()
    {
        sanguoprotocol.CSFinishGuide kMsg = new sanguoprotocol.CSFinishGuide();
        kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
        kMsg.eGuideType = 4;
        Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);
        Game.Instance().GetGuide().Close();
        Destroy(gameObject);
    }
}
