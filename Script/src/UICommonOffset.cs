/*
 * Positions the object horizontally once at startup. It reads a shared edge offset for a left or
 * right anchor, adds m_fOffset, and keeps the current y and z.
 */
using UnityEngine;

/// <summary>
/// 通用的偏移工具类
/// </summary>
public class UICommonOffset : MonoBehaviour {

	/// <summary>
	/// 锚点类型
	/// </summary>
	public EAnchorType m_eAnchorType;
	
	/// <summary>
	/// 偏移量
	/// </summary>
	public float m_fOffset;

	/// <summary>
	/// 是否受适配要求的位置限制
	/// </summary>
	public bool m_bLimit;
	
	void Start ()
	{	
		// Runs only here, so changing the fields later does not move the object.
		UpdateOffset();
	}

	void UpdateOffset()
	{
		// An anchor other than left or right leaves this at 0, so only m_fOffset applies.
		float fPositionX = 0;
		switch(m_eAnchorType)
		{
		case EAnchorType.EAT_Left:
			fPositionX = SYSInfoSystem.Instance().GetCommOffset(true, m_bLimit);
			break;
		case EAnchorType.EAT_Right:
			fPositionX = SYSInfoSystem.Instance().GetCommOffset(false, m_bLimit);
			break;
		}
		
		fPositionX += m_fOffset;
		gameObject.transform.localPosition = new Vector3(fPositionX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		
	}
	
	void Update()
	{
	}
	
}
