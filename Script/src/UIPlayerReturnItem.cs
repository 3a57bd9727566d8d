/*
 * Renders one returning-player quest row and sends its reward claim. SetData looks up the quest
 * config by csvID, then writes the title and capped progress and loads the icon. It sets the claim
 * button by progress and claimed state, and fills up to three reward icons that are created on
 * first use and reused afterwards. Clicking the button requests the reward only for an unclaimed
 * quest whose count reaches nNeedCount.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPlayerReturnItem : MonoBehaviour
{
    private sanguoprotocol.PlayerReturnItem m_returnItem;
    public UILabel m_kQuestDes;
    public UITexture m_kQuestIcon;
    public UITexture m_kTexBtnBg;
    private List<UIResIcon> m_kResList = new List<UIResIcon>();
    public GameObject m_kRewardButton;
    public GameObject m_kRewardParent;

    public void SetActive(bool active)
    {
        this.gameObject.SetActive(active);
    }

    void Start()
    {
        UIEventListener.Get(m_kRewardButton).onClick += OnClickRewardBtn;
    }

    void OnClickRewardBtn(GameObject go)
    {
        // No request is sent before SetData has stored an item, or once the item is already
        // claimed.
        if (m_returnItem == null || m_returnItem.rewarded == true)
            return;

        CSVPlayerReturnQuest.Item item = CSVPlayerReturnQuest.Instance().GetItem(m_returnItem.csvID);
        if (null == item)
        {
            return;
        }

        // A count below the need does nothing, matching the locked label that SetData shows.
        if (m_returnItem.count >= item.nNeedCount)
        {
            Singleton<SYSPlayerReturn>.Instance().SendGetRewardMsg(m_returnItem.csvID);
        }
    }

    public void SetData(sanguoprotocol.PlayerReturnItem returnItem)
    {
        CSVPlayerReturnQuest.Item item = CSVPlayerReturnQuest.Instance().GetItem(returnItem.csvID);
        // A missing config row returns before m_returnItem is replaced, so the row keeps showing
        // its previous quest.
        if (null == item)
            return;

        m_returnItem = returnItem;

        string prefix = string.Empty;
        // The markup prefix placed before the progress text differs between unfinished and
        // finished quests.
        if (returnItem.count < item.nNeedCount)
        {
            prefix = "[f64848]";
        }
        else
        {
            prefix = "[73ff72]";
        }
        // Progress is capped at the need: a count of 7 with nNeedCount 5 shows (5/5).
        int displayCount = Mathf.Min(returnItem.count, item.nNeedCount);
        m_kQuestDes.text = item.nTitle + prefix + " (" + displayCount + "/" + item.nNeedCount + ")";

        RenderUtility.LoadUITexture(
            m_kQuestIcon, 
            item.nIcon,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
            "Common/Bg/Transparent"
            );

        UILabel rewardButtonLabel = m_kRewardButton.GetComponentInChildren<UILabel>();
        // Checked in order: an unfinished quest shows the locked text; a finished, claimed quest
        // shows Received; a finished, unclaimed quest shows Receive with the active button
        // texture.
        if (returnItem.count < item.nNeedCount)
        {
            rewardButtonLabel.text = ConstString.UI_PLAYER_RETURN_REWARD_LOCKEC;
            
            RenderUtility.LoadUITexture(
                    m_kTexBtnBg,
                    "Common/Button/ButtonYellowBg03_off_Tex",
                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                    "Common/Bg/Transparent"
                    );
        }
        else if (returnItem.rewarded)
        {
            rewardButtonLabel.text = ConstString.Received;

            
            RenderUtility.LoadUITexture(
                    m_kTexBtnBg,
                    "Common/Button/ButtonYellowBg03_off_Tex",
                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                    "Common/Bg/Transparent"
                    );
        }
        else
        {
            rewardButtonLabel.text = ConstString.Receive;
            
            RenderUtility.LoadUITexture(
                    m_kTexBtnBg,
                    "Common/Button/ButtonYellowBg03_Tex",
                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                    "Common/Bg/Transparent"
                    );
        }
        // The button background is shown only for unclaimed quests.
        m_kTexBtnBg.gameObject.SetActive(false);
        if (!returnItem.rewarded)
        {
            m_kTexBtnBg.gameObject.SetActive(true);
        }

        // Three icons are created on the first SetData only; later calls reuse them, one per
        // reward field.
        if (m_kResList.Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {

                UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
                kIcon.transform.parent = m_kRewardParent.gameObject.transform;
                kIcon.transform.localPosition = new Vector3(0.0f, 0.0f, -5);
                kIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);
                m_kResList.Add(kIcon);
            }
        }

        string[] displays = new string[3];
        displays[0] = item.nReward1;
        displays[1] = item.nReward2;
        displays[2] = item.nReward3;

        for (int i = 0; i < displays.Length; i++)
        {
            // A reward field equal to the literal text "null" marks an empty slot, and that slot's
            // icon is hidden.
            if (displays[i] != "null")
            {
                m_kResList[i].SetResData(SYSInfoSystem.Instance().FillResData(displays[i]));

                m_kResList[i].SetTip(1, ETipPosititon.ETC_Zero);
                m_kResList[i].SetEnable(true);
            }
            else
            {
                m_kResList[i].gameObject.SetActive(false);
            }

        }
    }
}
