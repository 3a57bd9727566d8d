using UnityEngine;

public class SkyBoxControl : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 0.03° about Z per frame, so the speed depends on frame rate: 1.8°/s at 60 fps.
		transform.gameObject.transform.Rotate(0,0,0.03f);
		
	}
}
