/*
 * Every m_fSyncTime seconds, moves UI objects to the screen positions of fixed world points. It
 * also shows or hides pairs of those objects according to the main camera's local z. Start looks
 * upward for the nearest UIRoot, and Update does nothing until one has been found.
 */
using UnityEngine;

public class AnchorTo3DPoint : MonoBehaviour {

	public GameObject[] m_kGos;

	public Vector3[] m_kPoints;
	
	public float[] m_kRangeZ1;

	public float[] m_kRangeZ2;

	public float m_fSyncTime;

	UIRoot m_kRoot = null;

	float m_fDelta;
	
	// Use this for initialization
	void Start () 
	{
		Transform trans = transform.parent;
		// The assignment inside the condition stores each parent's UIRoot, so the loop stops at
		// the first one. If no parent has one, m_kRoot stays null.
		while (trans != null && (m_kRoot=trans.GetComponent<UIRoot>()) == null)
		{
			trans = trans.parent;
		}

		if (m_kGos != null && m_kPoints != null
			&& m_kGos.Length != m_kPoints.Length)
		{
			enabled = false;
		}
	}
	
	void Update() 
	{
		if (m_kRoot != null)
		{
			m_fDelta += Time.deltaTime;
			// The update fires once the accumulated time exceeds m_fSyncTime, and the remainder is
			// dropped. For example, with a sync time of 0.5 and 0.2-second frames, it fires on the
			// third frame.
			if (m_fDelta > m_fSyncTime)
			{
				m_fDelta = 0;

				int i, length;

				for (i = 0, length = m_kPoints.Length; i < length; i++)
				{
					Vector3 pos = m_kRoot.TransformToUIPos(Camera.main, m_kPoints[i]);
					m_kGos[i].transform.localPosition = pos;
				}

				float zPos = Camera.main.transform.localPosition.z;

				for (i = 0, length = m_kRangeZ1.Length; i < length; i++)
				{
					// Range i controls objects 2i and 2i+1 and accepts its two bounds in either
					// order. A z exactly on a bound hides both objects.
					if ((zPos > m_kRangeZ1[i] && zPos < m_kRangeZ2[i])
						|| (zPos < m_kRangeZ1[i] && zPos > m_kRangeZ2[i]))
					{
						m_kGos[i * 2].SetActive(true);
						m_kGos[i * 2 + 1].SetActive(true);
					}
					else
					{
						m_kGos[i * 2].SetActive(false);
						m_kGos[i * 2 + 1].SetActive(false);
					}
				}
			}
		}
	}
}
