/*
 * Stops a button from being clicked again too soon. A click disables its BoxCollider and, when
 * m_bColorTween is set, turns every child sprite, label and texture grey. Update adds up elapsed
 * time while the collider is off and re-enables it in white once m_fClickRepeatTime seconds have
 * passed. If the object has no BoxCollider, Awake marks the controller as failed and it does
 * nothing.
 */
using UnityEngine;

/// <summary>
/// 按钮点击控制台 针对UIButton按钮控件
/// 由于NGUI使用SendMessageOptions.DontRequireReceiver不能接收禁用GameObject上OnClick消息
/// </summary>
public class UIButtonClickController : MonoBehaviour
{
	/// <summary>
	/// Seconds the button stays disabled after a click.
	/// </summary>
	public float m_fClickRepeatTime = 6.0f;
	public bool m_bColorTween = false;

	bool m_bInitSuccess = true;
	/// <summary>
	/// Time gathered since the last click. OnClick resets it, and Update counts it only while the
	/// collider is disabled.
	/// </summary>
	float m_fClickTime = 0.0f;
	BoxCollider m_kBoxCollider = null;

	void Awake()
	{
		m_kBoxCollider = gameObject.GetComponent<BoxCollider>();
		if(m_kBoxCollider == null)
		{
			m_bInitSuccess = false;
			return;
		}
	}

	void Update()
	{
		if(m_bInitSuccess == false)
			return;

		// With the default 6 seconds at 60 frames per second, about 360 frames pass before
		// EnableButton runs. A collider disabled by any other code is also re-enabled after that
		// time.
		if(m_kBoxCollider.enabled == false)
		{
			m_fClickTime += Time.deltaTime;
			if(m_fClickTime >= m_fClickRepeatTime)
			{//点击后一定时间允许点击
				EnableButton();
			}
		}
	}

	void OnClick() 
	{
		if(m_bInitSuccess == false)
			return;

		m_fClickTime = 0.0f;

		DisableButton();
	}

	void EnableButton()
	{
		Color kColor = Color.white;

		m_kBoxCollider.enabled = true;

		if(m_bColorTween)
		{
			// Colours are restored to white, not to whatever colour the widgets had before the
			// click.
			UISprite[] kSpriteArray = gameObject.GetComponentsInChildren<UISprite>();
			foreach(UISprite sprite in kSpriteArray)
			{
				sprite.color = kColor;
			}

			UISlicedSprite[] kSlicedSpriteArray = gameObject.GetComponentsInChildren<UISlicedSprite>();
			foreach(UISlicedSprite sprite in kSlicedSpriteArray)
			{
				sprite.color = kColor;
			}

			UILabel[] kLabelArray = gameObject.GetComponentsInChildren<UILabel>();
			foreach(UILabel label in kLabelArray)
			{
				label.color = kColor;
			}

			UITexture[] kTextureArray = gameObject.GetComponentsInChildren<UITexture>();
			foreach(UITexture sprite in kTextureArray)
			{
				sprite.color = kColor;
			}
		}
	}

	void DisableButton()
	{
		Color kColor = Color.gray;

		m_kBoxCollider.enabled = false;

		if(m_bColorTween)
		{
			UISprite[] kSpriteArray = gameObject.GetComponentsInChildren<UISprite>();
			foreach(UISprite sprite in kSpriteArray)
			{
				sprite.color = kColor;
			}
			
			UISlicedSprite[] kSlicedSpriteArray = gameObject.GetComponentsInChildren<UISlicedSprite>();
			foreach(UISlicedSprite sprite in kSlicedSpriteArray)
			{
				sprite.color = kColor;
			}
			
			UILabel[] kLabelArray = gameObject.GetComponentsInChildren<UILabel>();
			foreach(UILabel label in kLabelArray)
			{
				label.color = kColor;
			}

			UITexture[] kTextureArray = gameObject.GetComponentsInChildren<UITexture>();
			foreach(UITexture sprite in kTextureArray)
			{
				sprite.color = kColor;
			}
		}
	}
}
