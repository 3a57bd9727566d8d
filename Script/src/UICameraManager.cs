/*
 * Reference-counts users of the "UI_CAMERA_UP_Prefab" camera and enables it while any remain. Init
 * must run first, or the camera stays unset and the counts change nothing visible.
 */
using UnityEngine;

public class UICameraManager : Singleton<UICameraManager> 
{
	private Camera _upCamera = null;
	private UICamera _UICamera = null;
	/// <summary>
	/// Can go below zero. From -1, AddCount only reaches 0 and does not enable the camera.
	/// </summary>
	int _ncount = 0;
	
	public void Init()
	{
		GameObject _prefab = GameObject.Find("UI_CAMERA_UP_Prefab");
		if(_prefab == null)
		{
			Debug.LogError("fatal issue: UI_CAMERA_UP_Prefab isn't found!");
		}
		else
		{
			GameObject.DontDestroyOnLoad(_prefab);
			_upCamera = _prefab.GetComponent<Camera>();
			_UICamera = _prefab.GetComponent<UICamera>();
		}
			
		_ncount = 0;
	}
	
	public void AddCount()
	{
		_ncount ++;
		Debug.LogWarning("UI_CAMERA_UP AddCount: " + _ncount);
		// For example, two AddCount calls and then one SubCount leave the count at 1, so the
		// camera stays on.
		if(_ncount > 0 && _upCamera != null && _upCamera.enabled==false)
		{
			_upCamera.enabled = true;
            _UICamera.enabled = true;
		}
	}
	
	public void SubCount()
	{
		_ncount --;
		Debug.LogWarning("UI_CAMERA_UP SubCount: " + _ncount);
		// Turns both components off once the count drops below 1.
		if(_ncount < 1 && _upCamera != null && _upCamera.enabled == true)
		{
			_upCamera.enabled = false;
            _UICamera.enabled = false;
		}
	}
}
