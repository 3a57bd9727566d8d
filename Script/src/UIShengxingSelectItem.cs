/*
 * Shrinks this item as it nears a target along the x axis, and swaps from the static to the moving
 * effect when PlayFX is called.
 */
using UnityEngine;

public class UIShengxingSelectItem : MonoBehaviour {

    public GameObject tagert;
    public int m_nCSVId;
    private float m_kPos;
    private float m_kTargetPos;
    private float m_kDistance;

    public GameObject FX_Move;
    public GameObject FX_Static;


    void Start()
    {
        FX_Move.SetActive(false);
        FX_Static.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {

        m_kPos = transform.position.x;
        m_kTargetPos = tagert.transform.position.x;

        m_kDistance = Mathf.Abs(m_kPos - m_kTargetPos);
        // Within 2 units, the distance is clamped to 0..0.25 and subtracted from the scale. A
        // distance of 0.15 gives 0.85, anything under 0.1 gives full size, and 0.25 or more gives
        // 0.75. Beyond 2 units the last scale is kept.
        if (m_kDistance < 2.0f)
        {
            if (m_kDistance < 0.1f)
            {
                m_kDistance = 0;
            }
            if (m_kDistance >0.25f)
            {
                m_kDistance = 0.25f;
            }
            transform.localScale = new Vector3(1.0f - m_kDistance, 1.0f-m_kDistance, 1.0f);
            

        }
	}

    public void PlayFX()
    {

        FX_Static.SetActive(false);
        FX_Move.SetActive(true);
    }
}
