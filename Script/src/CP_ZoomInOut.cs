/*
 * Keeps a zoom rate and exposes it as a scale normalized between the zoom-out and zoom-in limits.
 * Start sets the rate to the normal value and Reset sets it to the zoom-out limit.
 */
using UnityEngine;

public class CP_ZoomInOut : MonoBehaviour 
{
	private Vector3 mFirstMultiTouch0 = Vector3.zero;
	private Vector3 mFirstMultiTouch1 = Vector3.zero;
	private float mOneDistanceValue = 0;
	private float mZoomRate = 1.0f;
	private float mScale = 1.0f;
	public float m_kZoomOutLimit = 10f;
	public float m_kZoomOutNormal = 100f;
	public float m_kZoomInLimit = 100f;

	private float mTestTime = 5f;
	private float mTestStartTime = 0f;
	private int mTestStage = 1;


	// Use this for initialization
	void Start () 
	{
		mZoomRate = m_kZoomOutNormal;
		CaculateScale();
	} 

	// Update is called once per frame
	void Update () 
	{
	}

	private void CaculateScale()
	{
		// With the defaults 10 and 100, a rate of 100 gives 1; after Reset, a rate of 10 gives 0.
		mScale = (mZoomRate-m_kZoomOutLimit)/(m_kZoomInLimit-m_kZoomOutLimit);
	}

	public float GetScale()
	{
		return mScale;
	}

	public void Reset()
	{
		mZoomRate = m_kZoomOutLimit;
		CaculateScale();
	}
}
