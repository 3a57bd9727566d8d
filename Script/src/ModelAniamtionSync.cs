/*
 * Each frame it copies the play state of the assigned mAnim onto this object's own Animation, one
 * clip name at a time, for clips present on both. The own clip is started from time 0 while the
 * source plays. It is jumped to its end, sampled and stopped when the source stops or comes within
 * one frame step of either end. With length 1, speed 1 and deltaTime 0.02, that means time above
 * 0.98 or below 0.02.
 */
using UnityEngine;

public class ModelAniamtionSync : MonoBehaviour 
{
	public Animation 	mAnim;
	private Animation 	mSelfAnim;

	// Use this for initialization
	void Start () 
	{
		mSelfAnim = 	GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (mSelfAnim == null ||  mAnim == null)
		{
			return;
		}
	
		foreach(AnimationState state in mAnim)
		{
			if (mSelfAnim.GetClip(state.name) == null)
				continue;
			
			if (mAnim.IsPlaying(state.name) == false)
			{
				if(mSelfAnim.IsPlaying(state.name) == true)
				{
					// Jumping to the end and sampling before Stop leaves the object posed at the
					// clip's last frame rather than where it was interrupted.
					mSelfAnim[state.name].time = mSelfAnim[state.name].length;
					mSelfAnim.Sample();
					mSelfAnim.Stop(state.name);
				}
				continue;
			}

			if(state.time + Time.deltaTime * state.speed > state.length || state.time < Time.deltaTime * state.speed)
			{
				if(mSelfAnim.IsPlaying(state.name) == true)
				{
					mSelfAnim[state.name].time = mSelfAnim[state.name].length;
					mSelfAnim.Sample();
					mSelfAnim.Stop(state.name);
				}
				continue;
			}
			
			if(mSelfAnim.IsPlaying(state.name) == false)
			{
				mSelfAnim.Play(state.name);
				mSelfAnim[state.name].time = 0.0f;
				mSelfAnim.Sample();
			}
		}
	}
}
