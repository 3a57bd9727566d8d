using UnityEngine;

/// <summary>
/// One book of the training book store. A locked book keeps its place on refresh. After a refresh
/// or a purchase the book turns over after its delay, and m_bAnimFinish stays false until then.
/// </summary>
public class UITrainingBookStoreItem : MonoBehaviour
{
    public UIResIcon m_kIcon;
    public GameObject m_kObjLock;
    public GameObject m_kObjFx;

    public bool m_bBoxLocked = false;
    public bool m_bAnimFinish = true;

    public void SetData(int nIndex, int nRewardType, int nParam, int nCount, bool bLocked, int nOperationIndex, float fDelay)
    {
        m_bBoxLocked = bLocked;
        m_kObjLock.SetActive(bLocked);
        m_kIcon.SetResData(SYSInfoSystem.Instance().SetNewResData((ERewardType)nRewardType, nParam, 0, nCount));
        // Operation 0 is the first display, which shows the books at once.
        if (nOperationIndex == 0 || bLocked)
        {
            m_bAnimFinish = true;
            return;
        }
        m_bAnimFinish = false;
        Invoke("PlayTurn", fDelay);
    }

    void PlayTurn()
    {
        m_kObjFx.SetActive(true);
        m_bAnimFinish = true;
    }

    public void CloseAllEffects()
    {
        CancelInvoke("PlayTurn");
        m_kObjFx.SetActive(false);
        m_bAnimFinish = true;
    }
}
