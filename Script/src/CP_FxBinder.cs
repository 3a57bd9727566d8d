/*
 * Pins this object to a target transform every frame, unless manual mode is set and the caller
 * drives ManualUpdate. Rotation is the target's Euler angles plus a fixed offset per direction.
 * Position is the target position plus a direction turned around the target's up axis, times the
 * set distance.
 */
using UnityEngine;

public class CP_FxBinder : MonoBehaviour 
{
	Transform	m_kTrans = null;
	bool		m_bManual = false;
	EPosition   m_ePos = EPosition.None;
	EDirection  m_eDir = EDirection.None;
	float		m_fDistance = 0.0f;

	void Awake()
	{
		m_kTrans = null;
		m_fDistance = 0.0f;
		m_eDir = EDirection.None;
		m_ePos = EPosition.None;
	}

	void Update()
	{
		if( m_bManual )
			return;

		ManualUpdate();
	}

	/// <summary>
	/// Up, Down and None all add no rotation.
	/// </summary>
	Vector3	getDirection(EDirection eDir)
	{
		switch(eDir)
		{
		case EDirection.Forward:
			return new Vector3(0,-90.0f,0);
		case EDirection.Backward:
			return new Vector3(0,90.0f,0);
		case EDirection.Left:
			return new Vector3(-90.0f,0,0);
		case EDirection.Right:
			return new Vector3(90.0f,0,0);
		case EDirection.Up:
			return Vector3.zero;
		case EDirection.Down:
			return Vector3.zero;
		}

		return Vector3.zero;
	}

	float 	getRelativeDistance( EPosition ePos )
	{
		float fConst = 10.0f;
		float fRes = 0.0f;

		switch( ePos )
		{
		case EPosition.None:
			fRes = 0.0f;
			break;
		case EPosition.Front:
		case EPosition.Up:
		case EPosition.Right:
			fRes = 1.0f;
			break;
		case EPosition.Back:
		case EPosition.Down:
		case EPosition.Left:
			fRes = -1.0f;
			break;
		default:
			return 0.0f;
		}

		return fRes * fConst;
	}

	
	/// <summary>
	/// Starts from the target's backward vector and turns it around the target's up axis. Front at
	/// 180 degrees gives forward, Left turns 90 and Right turns -90. Up and Down keep 0, so they
	/// lie behind the target like Back.
	/// </summary>
	Vector3 getRelativePos(EPosition ePos,Vector3 forward)
	{
		float fRes = 0.0f;
		switch(ePos)
		{
		case EPosition.None:
			return Vector3.zero;
		case EPosition.Front:
			fRes = 180.0f;
			break;
		case EPosition.Back:
			fRes = 0.0f;
			break;
		case EPosition.Up:
			break;
		case EPosition.Down:
			break;

		case EPosition.Left:
			fRes = 90.0f;
			break;
		case EPosition.Right:
			fRes = -90.0f;
			break;

		default:
			return Vector3.zero;
		}
		
		// The fRes values are angles in degrees around the target's up axis.
		Vector3 v = Quaternion.AngleAxis( fRes, m_kTrans.up ) * ( m_kTrans.forward * -1.0f );
		return v;
	}

	/// <summary>
	/// A target must be set before this runs; the position adds the target's world position.
	/// </summary>
	public void ManualUpdate()
	{
		this.transform.rotation = Quaternion.Euler(this.m_kTrans.rotation.eulerAngles + this.getDirection(this.m_eDir));
		// For example, Front with distance 2 puts the object 2 units ahead of the target.
		this.transform.position = this.m_kTrans.position + this.getRelativePos(this.m_ePos,this.m_kTrans.forward) * this.m_fDistance;
	}

	public void SetTarget( Transform trans, float fDistance , bool bManual = false , EPosition ePos = EPosition.None, EDirection eDir = EDirection.None )
	{
		m_kTrans = trans;
		m_fDistance = fDistance;
		m_bManual = bManual;
		m_ePos = ePos;
		m_eDir = eDir;
	}
}
