/*
 * Shows a message with a picture chosen by deadType, and destroys its own GameObject when the
 * close button is clicked.
 */
using UnityEngine;

public class UICupCountryDieOut : MonoBehaviour {

	public UILabel m_kShowMessage;
	public UITexture m_kPicture;
	public GameObject m_kBtnClose;
	void Awake()
	{
		UIEventListener.Get(m_kBtnClose).onClick += OnClickClose;
	}

	public void SetData(string message, int deadType)
	{
		m_kShowMessage.text = message;
		// Only 0 and 1 load a picture; any other value keeps the current texture.
		if (deadType == 0)
		{
			m_kPicture.mainTexture = ResourceMgr.LoadTexture("UI/Event/Event08_Tex");
		}
		else if (deadType == 1)
		{
			m_kPicture.mainTexture = ResourceMgr.LoadTexture("UI/Event/Event07_Tex");
		}
	}

	void OnClickClose(GameObject go)
	{
		GameObject.Destroy(gameObject);
	}
}
