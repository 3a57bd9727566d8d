/*
 * Counts Update calls and destroys the assigned object once the count reaches the delay, so the
 * delay is measured in frames, not seconds.
 */
using UnityEngine;


public class AutoDestroyObj : MonoBehaviour {
    public GameObject m_kMainObj;

    public int m_nDelayTime;
    int nCount;

    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
        if (nCount < m_nDelayTime)
        {
            nCount++;
        }
        else
        {
            Object.Destroy(m_kMainObj);
        }
    }
}
