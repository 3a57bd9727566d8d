using UnityEngine;

public class ScenesTransitionLevel : MonoBehaviour
{
	
	/// <summary>
	/// A private constructor is kept for this MonoBehaviour.
	/// </summary>
	private ScenesTransitionLevel ()
    {	
	}

	// Use this for initialization
	void awake ()
    {
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
