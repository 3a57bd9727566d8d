/*
 * Shows one cell in the book bag grid for a training book row. SetData hides the cell, creates its
 * resource icon on first use, and reads the owned count for the book from the player's training
 * book info. The count label and the bordered icon appear only when the count is nonzero, the
 * obtainable prompt is bound, and then the cell is shown. OnClick passes the row to the parent
 * list's SelectBook.
 */
using UnityEngine;

public class UIBookBagListItem : MonoBehaviour {
    public UIBookBagList m_kPanelMain;
    public UILabel m_kLabCount;
    public GameObject m_kObjSelected;

    #region Private
    UIResIcon m_kResIcon;
    CSVTrainingBookInfo.Item  m_kItem = null;

    #endregion
    public void SetData(CSVTrainingBookInfo.Item  kItem)
    {
        // Hiding first means a null row leaves the cell inactive, which the parent list treats as
        // the end of the shown items.
        gameObject.SetActive(false);
        if(kItem == null)
        {
            return;
        }

        m_kItem = kItem;
        // The icon is created once and reparented here; later calls only update its data.
        if (m_kResIcon == null)
        {
            m_kResIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kResIcon.transform.parent = (gameObject.transform);
            m_kResIcon.transform.localPosition = new Vector3(0.0f, 0.0f, -3.0f);
            m_kResIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        m_kResIcon.gameObject.SetActive(false);
        m_kResIcon.SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_TrainingBook, m_kItem.id, 2, 0));
        int nCount = 0;
        
        sanguoprotocol.TrainingBookInfo kTrainBook = Singleton<SysTrainingWarrior>.Instance().GetTrainingBookInfo();
        if (kTrainBook != null 
            && kTrainBook.kTrainingBookInfo != null)
        {
            // The first entry with a matching book id gives the count; with no entry, or no book
            // info, it stays 0.
            for (int i = 0; i < kTrainBook.kTrainingBookInfo.Count; ++i )
            {
                if (m_kItem.id == kTrainBook.kTrainingBookInfo[i].iBookID)
                {
                    nCount = kTrainBook.kTrainingBookInfo[i].iCount;
                    break;
                }
            }
        }
        if (nCount == 0)
        {
            m_kResIcon.SetEnableNoBroder(false);
            m_kLabCount.gameObject.SetActive(false);
        }
        else
        {
            m_kResIcon.SetEnableNoBroder(true);
            m_kLabCount.gameObject.SetActive(true);
        }
        // The text is set even when the label is hidden, so it is current when shown again.
        m_kLabCount.text = nCount.ToString();
        int CanGetCount = Singleton<SysTrainingWarrior>.Instance().GetCanGetBookCount(m_kItem.id);
        // The prompt shows when the player can obtain any more of this book.
        UIPromptManager.BindPromptForButton(gameObject, CanGetCount > 0, false);
        gameObject.SetActive(true);
    }

    public void OnClick()
    {
        m_kPanelMain.SelectBook(m_kItem);
    }

    public CSVTrainingBookInfo.Item GetBookItem()
    {
        return m_kItem;
    }

    public void SetSelect(bool flag)
    {
        m_kObjSelected.SetActive(flag);
    }
}
