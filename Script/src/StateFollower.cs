/*
 * Sets each GameObject in m_kFollowers active when this component is enabled and inactive when it
 * is disabled; an unset array is skipped.
 */
using UnityEngine;

public class StateFollower : MonoBehaviour {

	public GameObject[] m_kFollowers;

    void OnEnable()
    {
        if (m_kFollowers != null)
        {
            foreach (GameObject gObj in m_kFollowers)
            {
                gObj.SetActive(true);
            }
        }
    }

    void OnDisable()
    {
        if (m_kFollowers != null)
        {
            foreach (GameObject gObj in m_kFollowers)
            {
                gObj.SetActive(false);
            }
        }
    }
}
