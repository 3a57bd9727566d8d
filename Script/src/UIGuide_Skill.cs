/*
 * Walks the player through using an active skill in battle. Show displays the first guide step and
 * places the first red-side warrior's portrait over the battlefield's first guide spot; two
 * seconds later it moves the skill button marker to the second spot. A click on the first button
 * presses the first visible card button on the battlefield for the player and switches to the
 * second step. A click on the second button fires the skill if a card was selected, then reports
 * guide type 5 as finished and closes the guide. m_bCardSelected carries the result of the first
 * button over to the second.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuide_Skill :UIGuideBase
{
    public GameObject m_kFirstBtn;
    public GameObject m_kSecondBtn;
    public GameObject m_kGuideOne;
    public GameObject m_kGuideTwo;
    public Transform m_kHead;
    public Transform m_kButton;
    /// <summary>
    /// Set on each first-button click from the result of GetGuideCardBtn, and read by the second
    /// button to decide whether to press the skill button.
    /// </summary>
    private bool m_bCardSelected = false;
    /// <summary>
    /// Counts first-button clicks; from the second click on, the guide switches to step two even
    /// when no card button was found.
    /// </summary>
    private int m_nClickBtnOneCount = 0;
    private int m_nClickBtnTwoCount = 0;

    public override void Show(GameObject kParent)
    {
        gameObject.SetActive(true);
        m_kGuideOne.SetActive(true);
        ShowGuideCard();

        UIEventListener.Get(m_kFirstBtn).onClick += OnClick;
        UIEventListener.Get(m_kSecondBtn).onClick += OnClick;
    }

    private void ShowGuideCard()
    {
        int nGuid = SYSCardSystem.INVALID_GUID;
        // Only the first red-side warrior is taken, because the check is true on the first pass
        // and the loop breaks; with no red warriors the GUID stays INVALID_GUID.
        foreach (Warrior kWarrior in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors.Values)
        {
            if (nGuid == SYSCardSystem.INVALID_GUID)
            {
                nGuid = kWarrior.GetCSVID();
                break;
            }
        }

        Card kCard = new Card(nGuid, 1);
        if (kCard != null)
        {
            UIPortraitById kUI_Head = UICardFactory.GetUIPortraitById();
   
            UIManager.AddChild(m_kHead.gameObject, kUI_Head.gameObject);
            kUI_Head.transform.parent = m_kHead;
            kUI_Head.SetCard(kCard);
            kUI_Head.gameObject.SetActive(true);

            m_kHead.localPosition = Game.Instance().GetBattlefield().m_kUIBattlefield.GetSkillGuideButton1();
            // The skill button marker moves two seconds after the portrait is placed, through
            // SetSkillPos.
            Invoke("SetSkillPos",2.0f);
        }
    }

    private void SetSkillPos()
    {
      m_kButton.localPosition = Game.Instance().GetBattlefield().m_kUIBattlefield.GetSkillGuideButton2();
    }


    //选中卡
    private bool GetGuideCardBtn()
    {
         // Returns true when any active card button exists. It clicks that button for the player,
         // passing this guide's object as the source, only when no warrior is selected yet (-1),
         // so a card already chosen is left alone.
         UIBattlefield kUIBattlefield = GameObject.FindObjectOfType<UIBattlefield>();

        if (kUIBattlefield == null)
        {
            return false;
        }

        UIBattlefieldBtnItem[] kCardBtnItems = GameObject.FindObjectsOfType<UIBattlefieldBtnItem>();
        if (kCardBtnItems == null)
        {
            return false;
        }

        for (int nIdx = 0; nIdx < kCardBtnItems.Length; ++nIdx )
        {
            // Uses the first active button in the order FindObjectsOfType returns them.
            if (kCardBtnItems[nIdx].gameObject.activeSelf)
            {
                if (kUIBattlefield.m_nSelectedWarrior == -1)
                {
                    kCardBtnItems[nIdx].OnWarriorBtnClick(gameObject);
                }

                return true;
            }
        }

        return false;
        
    }

    //选择主动技能
    private void GetSkillBtn()
    {
        UIBattlefield kUIBattlefield = GameObject.FindObjectOfType<UIBattlefield>();

        if (kUIBattlefield == null)
        {
            return;
        }

        // The skill button is pressed only while a warrior is selected; otherwise nothing happens.
        if (kUIBattlefield.m_nSelectedWarrior != -1)
        {
            kUIBattlefield.OnSkillBtnClick(gameObject);
        }
    }

    void OnClick(GameObject kGo)
    {
        if (kGo == m_kFirstBtn)
        {
            m_nClickBtnOneCount = m_nClickBtnOneCount + 1;

            if (m_nClickBtnOneCount > 1)
            {
                m_kGuideOne.SetActive(false);
                m_kGuideTwo.SetActive(true);
            }

            if (GetGuideCardBtn())
            {
                m_kGuideOne.SetActive(false);
                m_kGuideTwo.SetActive(true);
                m_bCardSelected = true;
            }
            else
            {
                m_bCardSelected = false;
            }
        }
        else if (kGo == m_kSecondBtn)
        {
            m_nClickBtnTwoCount = m_nClickBtnTwoCount + 1;
            // Only the first second-button click can press the skill. Both branches then send the
            // same finish message and close the guide.
            if (m_nClickBtnTwoCount > 1)
            {
                CSFinishGuide req = new CSFinishGuide();
                req.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
                req.eGuideType = 5;
                Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_FINISH_GUIDE);
                Game.Instance().GetGuide().Close();
            }
            else
            {
                if (m_bCardSelected)
                {
                    GetSkillBtn();
                }

                CSFinishGuide req = new CSFinishGuide();
                req.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
                req.eGuideType = 5;
                Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_FINISH_GUIDE);
                Game.Instance().GetGuide().Close();
            }
        }
    }
}
