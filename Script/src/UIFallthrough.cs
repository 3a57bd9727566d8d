using UnityEngine;




/// <summary>
/// Click target that only writes a debug log line.
/// </summary>
public class UIFallthrough : MonoBehaviour 
{
	
	
	// Use this for initialization
	void Start () 
	{
	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	
	}

    void OnClick()
    {
        Debug.Log("click me !");
    }
}
