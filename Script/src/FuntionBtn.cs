using UnityEngine;

public class FuntionBtn : MonoBehaviour 
{
	public GameObject kCamera;
	public GameObject kBtn;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Falls back to the main camera and keeps retrying each frame until one exists.
		if (kCamera == null && Camera.main != null)
			kCamera = Camera.main.gameObject;
		if (kCamera == null)
			return;

		kBtn.transform.LookAt (kCamera.transform);
	}
}
