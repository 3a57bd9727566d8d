/*
 * Scrolls broadcast text right to left across a clipped panel and publishes its text, position and
 * active state through the nested singleton, where UIBroadcast reads them. OutUpdate is driven
 * from outside once per frame. On a scene-type change it moves the text to the left edge and marks
 * the broadcast inactive. Once the text has left the clip area it pops the next message for the
 * current type and restarts at the right edge; otherwise it moves the text left.
 */
using UnityEngine;

public class UIBroadcastBackstage : MonoBehaviour
{
	public class BroadcastDataSingleton : Singleton<UIBroadcastBackstage.BroadcastDataSingleton>
	{
		private bool m_bActive;
		/// <summary>
		/// Counters start at 1 and only go up. Readers detect a change by comparing with a saved
		/// copy, not by any particular value.
		/// </summary>
		private int m_nActiveDirtyflag = 1;
		private string m_kText = string.Empty;
		private int m_nTextDirtyflag = 1;
		private Vector3 kTextPos = default(Vector3);
		private int m_nPosDirtyflag = 1;
		public bool isChangeBroadcastType;
		public EBroadcastSceneType curBroadcastType;
		public bool GetActive()
		{
			return this.m_bActive;
		}
		public void SetActive(bool bActive)
		{
			// SetActive bumps its counter only on a real change, while SetText and SetTextPos bump
			// theirs on every call, even with the same value.
			if (this.m_bActive != bActive)
			{
				this.m_bActive = bActive;
				this.changeActiveDirtyflag();
			}
		}
		public int GetActiveDirtyflag()
		{
			return this.m_nActiveDirtyflag;
		}
		public void changeActiveDirtyflag()
		{
			this.m_nActiveDirtyflag++;
		}
		public string GetText()
		{
			return this.m_kText;
		}
		public void SetText(string kText)
		{
			this.m_kText = kText;
			this.changeTextDirtyflag();
		}
		public int GetTextDirtyflag()
		{
			return this.m_nTextDirtyflag;
		}
		private void changeTextDirtyflag()
		{
			this.m_nTextDirtyflag++;
		}
		public Vector3 GetTextPos()
		{
			return this.kTextPos;
		}
		public void SetTextPos(Vector3 kPos)
		{
			this.kTextPos = kPos;
			this.changePosDirtyflag();
		}
		public int GetPosDirtyflag()
		{
			return this.m_nPosDirtyflag;
		}
		private void changePosDirtyflag()
		{
			this.m_nPosDirtyflag++;
		}
		public void OnChangeBroadcastType(EBroadcastSceneType _broadcastType)
		{
			// OutUpdate consumes this flag on its next call and then clears it.
			this.isChangeBroadcastType = true;
			this.curBroadcastType = _broadcastType;
		}
	}
	private const float Speed = 5f;
	public UIPanel m_kClipPanel;
	public UILabel m_kText;
	public void OutUpdate()
	{
		if (Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().isChangeBroadcastType)
		{
			Vector4 clipRange = this.m_kClipPanel.clipRange;
			// Puts the text's left end one text-width past the left clip edge. For example, clip
			// width 400 and text width 300 at scale 1 give x = -200 - 300 = -500.
			Vector3 new_pos = new Vector3(-clipRange.z / 2f - this.m_kText.relativeSize.x * this.m_kText.transform.localScale.x, 0f, 0f);
			this.setPosition(new_pos);
			Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().isChangeBroadcastType = false;
			Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().SetActive(false);
		}
		if (this.isTextOutOfRange())
		{
			string text = string.Empty;
			// When nothing is queued, the text stays off-screen and the state goes inactive, so
			// the next call tries to pop again.
			if (Singleton<SYSBroadcastSystem>.Instance().PopOneBroadcastText(ref text, Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().curBroadcastType))
			{
				this.m_kText.text = text;
				Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().SetText(text);
				Vector3 new_pos2 = new Vector3(this.m_kClipPanel.clipRange.z / 2f, 0f, 0f);
				this.setPosition(new_pos2);
				Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().SetActive(true);
				return;
			}
			Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().SetActive(false);
			return;
		}
		else
		{
			Vector3 localPosition = this.m_kText.transform.localPosition;
			// Speed is 5 units per second times the label scale; at scale 20 that is 100 units per
			// second.
			Vector3 new_pos3 = new Vector3(localPosition.x - 5f * Time.deltaTime * this.m_kText.transform.localScale.x, 0f, 0f);
			Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().SetActive(true);
			this.setPosition(new_pos3);
			return;
		}
	}
	private bool isTextOutOfRange()
	{
		Vector3 localPosition = this.m_kText.transform.localPosition;
		float x = localPosition.x;
		float num = this.m_kText.relativeSize.x * this.m_kText.transform.localScale.x;
		float num2 = this.m_kClipPanel.clipRange.z / 2f;
		// True once the text has fully passed the left clip edge. With clip width 400 and text
		// width 300, that means x < -500.
		return 0f - x > num + num2;
	}
	private void setPosition(Vector3 kNewPos)
	{
		this.m_kText.transform.localPosition = kNewPos;
		Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().SetTextPos(kNewPos);
	}
}
