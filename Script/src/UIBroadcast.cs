/*
 * Copies the scrolling broadcast held in BroadcastDataSingleton onto this label. Each frame it
 * compares the text and position dirty counters with saved copies and copies a value only when its
 * counter has moved. New text is taken only while SYSBroadcastSystem still has queued info, and
 * taking it marks one Common text as finished. Disabling clears the label.
 */
using UnityEngine;

public class UIBroadcast : MonoBehaviour
{
	public UILabel m_kText;
	/// <summary>
	/// Snapshots are taken at construction, so only changes made after that are copied.
	/// </summary>
	private int m_nTextDirtyflag = Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetTextDirtyflag();
	private int m_nPosDirtyflag = Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetPosDirtyflag();
	private void Update()
	{
		if (this.m_nTextDirtyflag != Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetTextDirtyflag() && Singleton<SYSBroadcastSystem>.Instance().kInfoList.Count > 0)
		{
			this.m_kText.text = Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetText();
			Singleton<SYSBroadcastSystem>.Instance().FinishOneText(EBroadcastSceneType.Common);
			this.m_nTextDirtyflag = Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetTextDirtyflag();
		}
		if (this.m_nPosDirtyflag != Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetPosDirtyflag())
		{
			this.m_kText.transform.localPosition = Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetTextPos();
			this.m_nPosDirtyflag = Singleton<UIBroadcastBackstage.BroadcastDataSingleton>.Instance().GetPosDirtyflag();
		}
	}
	public void OnDisable()
	{
		this.m_kText.text = string.Empty;
	}
}
