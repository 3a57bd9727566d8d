/*
 * Floating name bar that follows a world transform. SetName marks the bar in use and sets its text
 * and a power-level title, which is created once. LateUpdate projects the target through the main
 * camera every frame and moves the bar to that screen point. UIPlayerNameBarMgr hands bars out and
 * takes them back through m_bInUse.
 */
using UnityEngine;

public class UIPlayerNameBarItem : MonoBehaviour
{
    public UILabel m_kName;
    public UnityEngine.GameObject m_kObjTitle;
    private UIZhanliTitle m_kItemZhanli;
    private int m_iLevel;

    public Transform m_kTrans { get; set; }

    public bool m_bInUse { get; set; }

    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        _setPosition();
    }

    public void SetName(string strName, Transform kTrans, int iLevel ,string strGuildName)
    {
        gameObject.SetActive(true);
        m_bInUse = true;
        m_kTrans = kTrans;
        m_kName.text = strName;
        if (m_kItemZhanli == null)
        {
            m_kItemZhanli = SYSInfoSystem.Instance().GetZhanliItem();
            m_kItemZhanli.transform.parent = m_kObjTitle.transform;
            m_kItemZhanli.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            m_kItemZhanli.transform.localPosition = new Vector3(0, 40, -5);
        }
        // Negative levels become 1. Zero and above pass through unchanged.
        if (iLevel < 0)
        {
            iLevel = 1;
        }
        m_iLevel = iLevel;
        m_kItemZhanli.SetData(m_iLevel, 1);
    }

    public void SetNameLabColor()
    {
        m_kName.color = new Color(254.0f / 255.0f, 220.0f / 255.0f, 0 / 255.0f);
    }

    public void _setPosition()
    {
        if (null == Camera.main)
        {
            return;
        }
        if (!m_bInUse)
        {
            return;
        }
        if (m_kTrans == null)
        {
            return;
        }
        // The bar sits 1.9 units above the target. Screen coordinates are shifted so the screen
        // centre is the origin. For example, on 1280x720 the point (800,500) becomes (160,140).
        Vector3 vec = m_kTrans.position;
        vec.y = vec.y + 1.9f;
        Vector3 pos = Camera.main.WorldToScreenPoint(vec);
        pos.y = pos.y - Screen.height / 2;
        pos.x = pos.x - Screen.width / 2;
        // Name and title show only for depths between 0 and 40 in front of the camera. Outside
        // that range they are hidden, but the bar stays in use.
        if (pos.z > 0 && pos.z < 40)
        {
            m_kName.gameObject.SetActive(true);
            m_kObjTitle.gameObject.SetActive(true);
            // x and y come from the centred screen point and z from the current world position,
            // all written as localPosition.
            Vector3 newPos = gameObject.transform.position;
            newPos.x = pos.x;
            newPos.y = pos.y;
            gameObject.transform.localPosition = newPos;
        }
        else
        {
            m_kName.gameObject.SetActive(false);
            m_kObjTitle.gameObject.SetActive(false);
        }
    }
}
