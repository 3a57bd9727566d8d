/*
 * Loads one guide prefab at a time by guide type and tells subscribers when it closes. Show
 * records the type and parent and runs Run half a second later. Run picks the prefab name,
 * replaces any loaded guide and calls the guide script's Show. Close notifies the finish handlers,
 * destroys the guide and resets the type so the same guide can be shown again.
 */
using UnityEngine;

public class UIGuideManager : MonoBehaviour 
{
    public bool m_bRunning = false;
    private GameObject m_kParent = null;

    private UIGuideBase m_kGuideScript = null;
    private GameObject m_kGuide = null;
    /// <summary>
    /// -1 means no guide; Show ignores a request for the type already stored here.
    /// </summary>
    private int m_eGuideType = -1;

    public delegate void FinishGuide();

    private FinishGuide m_kFinishGuideHandler = null;

    /// <summary>
    /// Exposes the private delegate as an event so outside code can only add and remove handlers.
    /// </summary>
    public event FinishGuide m_kFinishGuide
    {
        add { m_kFinishGuideHandler += value; }
        remove { m_kFinishGuideHandler -= value; }
    }

    public void Show(int eGuideType, GameObject kParent)
    {
        if (m_eGuideType == eGuideType)
        {
            return;
        }
        m_eGuideType = eGuideType;
        m_kParent = kParent;
        // Run is invoked by its name string, so renaming the method stops guides from loading.
        Invoke("Run", 0.5f);
    }

    // Close and unload the current data.
    public void Close()
    {
        if (m_kFinishGuideHandler != null)
            m_kFinishGuideHandler();
        Destroy(m_kGuide);
        m_kGuide = null;
        m_kGuideScript = null;
        m_kParent = null;
        m_bRunning = false;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        // Resetting last lets the same guide type pass the check in Show again.
        m_eGuideType = -1;
    }

    public int GetUIGuildType()
    {
        return m_eGuideType;
    }

    private void Run()
    {
        string strGuideName = null;
        // Set even for an unknown type, which only logs an error and loads nothing.
        m_bRunning = true;
        switch (m_eGuideType)
        {
			case 0:
				strGuideName = "UI_GuideStory_Prefab";
				break;
            case 1:
                strGuideName = "UI_GuideTechnology_Prefab";
                break;
            case 2:
                strGuideName = "UI_GuideBuZhen_Prefab";
                break;
            case 3:
                strGuideName = "UI_GuideRestraint_Prefab";
                break;
            case 5:
                strGuideName = "UI_GuideSkill_Prefab";
                break;
            case 6:
                strGuideName = "UI_GuideResProd_Prefab";
                break;
            case 7:
                strGuideName = "UI_GuidePlunder_Prefab";
                break;
            case 8:
                strGuideName = "UI_GuideBuZhen2_Prefab";
                break;
            case 9:
                strGuideName = "UI_GuideWeapon_Prefab";
                break;
            case 4:
                strGuideName = "UI_GuideBudui_Prefab";
                break;
            case 12:
                strGuideName = "UI_GuideTraining_Prefab";
                break;
            case 13:
                strGuideName = "UI_GuideTrainingBookStore_Prefab";
                break;
            default:
                Debug.LogError(string.Format("The guide type is not found: {0}", m_eGuideType));
                break;
        }

        if (strGuideName != null)
        {
            // A guide that is already loaded is destroyed before the new prefab replaces it.
            if (m_kGuide != null)
            {
                Destroy(m_kGuide);
            }
            m_kGuide = null;
            m_kGuide = ResourceMgr.LoadUIResources("UI/" + strGuideName);
            m_kGuideScript = m_kGuide.GetComponentInChildren<UIGuideBase>();

            // For type 9, Show is not called on the loaded guide; UIGuideWeapon, which reports
            // type 9 when done, derives from MonoBehaviour and sets itself up in Awake and Start.
            if (m_eGuideType != 9)
            {
                if (m_kGuideScript != null)
                {
                    m_kGuideScript.Show(m_kParent);
                }
            }
        }
    }
}
