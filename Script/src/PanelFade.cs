/*
 * Fades this object's UITexture in or out at 4 alpha units per second, so a full fade takes about
 * a quarter second. SetTextureAlpha starts a fade, and Update deactivates the object when a
 * fade-out finishes.
 */
using UnityEngine;

public class PanelFade : MonoBehaviour
{
	public bool _opening;
		
	public bool _closing;
		// Use this for initialization
	void Start ()
	{
	
	}
	// Update is called once per frame
	void Update ()
	{
		if (_opening) {
			transform.gameObject.GetComponent<UITexture>().alpha += Time.deltaTime * 4f;
			if (transform.gameObject.GetComponent<UITexture>().alpha >= 1) {
				_opening = false;
			}
		}
		if (_closing) {
			transform.gameObject.GetComponent<UITexture>().alpha -= Time.deltaTime * 4f;
			if (transform.gameObject.GetComponent<UITexture>().alpha <= 0) {
				_closing = false;
				gameObject.SetActive(false);
			}			
		}
		
	}
	
	public void SetTextureAlpha(bool flag)
	{
		if(flag)
		{
     		// Sets the starting alpha and clears the opposite flag, so only one direction runs at
     		// a time.
     		transform.gameObject.GetComponent<UITexture>().alpha = 0;
			_opening = true;
			_closing = false;
		}else{
			transform.gameObject.GetComponent<UITexture>().alpha = 1;
			_opening = false;
			_closing = true;
		}
	}
}
