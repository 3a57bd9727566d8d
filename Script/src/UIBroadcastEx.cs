/*
 * A self-contained scrolling ticker. While idle, it asks the m_kPopMessage callback for a message
 * each frame; a non-empty result shows the clip panel and starts rolling, and no message hides the
 * panel. While rolling, it moves the text left at m_fSpeed times the label scale per second. Once
 * the text passes the left edge it clears the text and returns to the start position saved in
 * Start.
 */
using UnityEngine;

public class UIBroadcastEx : MonoBehaviour
{
	public delegate string PopMessage();
	public UIPanel m_kClip;
	public UILabel m_kText;
	public UIBroadcastEx.PopMessage m_kPopMessage;
	private string m_sRollmsg;
	private bool m_bRolling;
	private Vector3 m_vStartPos = default(Vector3);
	private float m_fSpeed = 3f;
	private void Start()
	{
		this.m_vStartPos = this.m_kText.transform.localPosition;
	}
	private void Update()
	{
		if (this.m_bRolling)
		{
			if (this.isTextOutOfRange())
			{
				this.m_bRolling = false;
				this.m_sRollmsg = string.Empty;
				this.m_kText.text = string.Empty;
				this.m_kText.transform.localPosition = this.m_vStartPos;
				return;
			}
			Vector3 localPosition = this.m_kText.transform.localPosition;
			Vector3 localPosition2 = new Vector3(localPosition.x - this.m_fSpeed * Time.deltaTime * this.m_kText.transform.localScale.x, 0f, 0f);
			this.m_kText.transform.localPosition = localPosition2;
			return;
		}
		else
		{
			if (this.m_kPopMessage != null)
			{
				// The callback result overwrites m_sRollmsg. Without a callback, the empty string
				// left by the last message keeps the ticker idle.
				this.m_sRollmsg = this.m_kPopMessage();
			}
			if (!string.IsNullOrEmpty(this.m_sRollmsg))
			{
				this.m_bRolling = true;
				this.m_kText.text = this.m_sRollmsg;
				this.m_kClip.gameObject.SetActive(true);
				return;
			}
			this.m_kClip.gameObject.SetActive(false);
			return;
		}
	}
	private bool isTextOutOfRange()
	{
		Vector3 localPosition = this.m_kText.transform.localPosition;
		float x = localPosition.x;
		float num = this.m_kText.relativeSize.x * this.m_kText.transform.localScale.x;
		float num2 = this.m_kClip.clipRange.z / 2f;
		// True once the text's right end is past the left clip edge. With clip width 400 and text
		// width 300, that means x < -500.
		return num + x < -num2;
	}
}
