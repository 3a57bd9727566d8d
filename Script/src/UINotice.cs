/*
 * Scrolls queued notice texts from right to left across a clipped panel, one text at a time.
 * AddTopNotice appends a text and a style type to two parallel queues and activates the object.
 * Each Update either moves the label left by a frame-scaled step, or, once the label has fully
 * passed the panel's left edge, takes the next queued text, applies its style and restarts it at
 * the right edge. If the queue is empty at that point, the object deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class UINotice : MonoBehaviour
{
    public UIPanel m_kPanel = new UIPanel();
    public UILabel m_kContent  = new UILabel();

    private const float Speed =  7.0f;
    private List<string> m_kContentList = new List<string>();
    private List<int> m_kContentTypeList = new List<int>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A new text is taken only after the current one has scrolled fully out of view, so a
        // label that starts inside the panel finishes scrolling before the queue is read.
        if (isTextOutOfRange())
        {
            if (m_kContentList.Count <= 0 )
            {
                gameObject.SetActive(false);
                return;
            }

            m_kContent.text = m_kContentList[0];

            if (m_kContentTypeList.Count > 0 )
            {

                // Type 0 shows plain text; any other value gets an outline in one fixed colour.
                if (m_kContentTypeList[0] == 0)
                {
                    m_kContent.effectStyle = UILabel.Effect.None;
                }
                else 
                {
                    m_kContent.effectStyle = UILabel.Effect.Outline;
                    m_kContent.effectColor = new Color(0xe3 / 255.0f, 0x45 / 255.0f, 0x00 / 255.0f);
                }
                

                // Both queues are filled together in AddTopNotice, so removing one entry from each
                // keeps every text paired with its type.
                m_kContentTypeList.RemoveAt(0);
            }
            m_kContentList.RemoveAt(0);

            
            // Half the clip width puts the label at the right edge; with an 800-unit clip range
            // the text restarts at x = 400.
            Vector3 kPos = new Vector3(m_kPanel.clipRange.z / 2, 0, 0);
            setPosition(kPos);



        }
        else 
        {
            Vector3 oldPos =  m_kContent.transform.localPosition;

            // The step is multiplied by the label's x scale; with deltaTime 0.02 and scale 20, the
            // label moves 7 * 0.02 * 20 = 2.8 units left.
            Vector3 kNewPos = new Vector3(oldPos.x - Speed * Time.deltaTime * (m_kContent.transform.localScale.x), 0 , 0);
            setPosition(kNewPos);
            
        }
    }

    public void AddTopNotice(string strContent, int nType)
    {
        m_kContentList.Add(strContent);
        m_kContentTypeList.Add(nType);

        gameObject.SetActive(true);
    }

    bool isTextOutOfRange()
    {
        Vector3 kContentPos = m_kContent.transform.localPosition;
        float x = kContentPos.x;
        float labelWidth = m_kContent.relativeSize.x * m_kContent.transform.localScale.x;
        float panelWidth = m_kPanel.clipRange.z / 2;

        // With a 400-unit half panel and a label 10 units wide at scale 20 (200 wide), the text
        // counts as gone once x < -600.
        if (-x > (labelWidth + panelWidth))
        {
            return true;
        }

        return false;
    }


    void setPosition(Vector3 kNewPos)
    {
        m_kContent.transform.localPosition = kNewPos;
    }
}
