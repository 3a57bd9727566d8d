/*
 * Keeps a local cache of the player's mail, filled and patched by server messages and trimmed by a
 * mail-removal game event. Init must run first, because it is the only place the handlers are
 * registered. Full mail lists and single detail packets go into a dictionary keyed by iMailID.
 * Read and attachment notices name a mail by strMailGUID instead, which is resolved by scanning
 * the cache. Each change raises one or two counters that readers can compare against earlier
 * values, and GetMailInfo resolves what a mail displays.
 */
using UnityEngine;
using ProtoBuf.Meta;
using System.Collections.Generic;

using System;
using System.IO;

using sanguoprotocol;

public class SYSMailSystem : Singleton<SYSMailSystem>
{
	public const int Max_Affix_Count = 7;
	public const int Max_Mail_Count = 60;

	/// <summary>
	/// These are counters, not flags, so every change moves the value. Any change to the cache
	/// raises m_nDirty. Changes that touch the selected or open mail also raise m_nDetailDirty, so
	/// a value read earlier from GetDirty or GetDetailDirty no longer matches.
	/// </summary>
	private int m_nDirty;
	private int m_nDetailDirty;

	/// <summary>
	/// Keyed by iMailID. Lookups by strMailGUID go through findMail, which is a linear scan of the
	/// values.
	/// </summary>
	Dictionary<int, sanguoprotocol.MailData> m_kMailAsset = new Dictionary<int, sanguoprotocol.MailData>();
	MailData m_kSelect = null;

	public void Init()
	{
		MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_Mail_Remove, OnMailRemove);

		MessageDispatcher.Instance().RegeditMsgFunc((int)MSGID.MSGID_MAILASSET_UPDATE, OnMailAessetUpdate);
		MessageDispatcher.Instance().RegeditMsgFunc((int)MSGID.MSGID_MAILDETAIL_UPDATE, OnMailDetailInfoUpdate);
		MessageDispatcher.Instance().RegeditMsgFunc((int)MSGID.MSGID_CS_MailRead_Update, OnMailMailRead);
		MessageDispatcher.Instance().RegeditMsgFunc((int)MSGID.MSGID_CS_MailGetAffix_Update, OnMailMailGetAffix);
	}

	/// <summary>
	/// Drops everything cached for the previous player and raises both counters, so any value read
	/// earlier no longer matches.
	/// </summary>
	public void OnPlayerEnter()
	{
		m_kMailAsset.Clear();
		m_kSelect = null;
		++m_nDetailDirty;
		++m_nDirty;
	}

	public void OnMailAessetUpdate(int iMsgType, MemoryStream kStream)
	{
		Debug.Log("OnMailAessetUpdate");
		MailDataList kData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(MailDataList)) as MailDataList;
		if (kData != null && kData.mail != null)
		{
			// Entries are merged: a cached mail with the same iMailID is replaced, other entries
			// stay, and mails missing from this list are not removed.
			foreach (MailData kMail in kData.mail)
			{
				m_kMailAsset[(int)kMail.iMailID] = kMail;
			}
			++m_nDirty;
			Debug.Log("OnMailAessetUpdate count:" + kData.mail.Count);
		}
		else
		{
			Debug.Log("OnMailAessetUpdate null.");
		}
	}

	public void OnMailDetailInfoUpdate(int iMsgType, MemoryStream kStream)
	{
		Debug.Log("OnMailDetailInfoUpdate");
		MailData kData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(MailData)) as MailData;
		if (kData != null)
		{
			// A detail packet both replaces the cached entry and makes it the selected mail.
			m_kMailAsset[(int)kData.iMailID] = kData;
			m_kSelect = kData;
			++m_nDetailDirty;
			++m_nDirty;
			Debug.Log("OnMailDetailInfoUpdate " + kData.iMailID);
		}
		else
		{
			Debug.Log("OnMailDetailInfoUpdate null.");
		}
	}

	MailData findMail(string guid)
	{
		foreach (MailData kMail in m_kMailAsset.Values)
		{
			if (kMail.strMailGUID == guid)
			{
				return kMail;
			}
		}
		return null;
	}

	void removeMailByGUID(string guid)
	{
		MailData kMail = findMail(guid);
		if (kMail != null)
		{
			m_kMailAsset.Remove((int)kMail.iMailID);
		}
	}

	public void OnMailMailRead(int iMsgType, MemoryStream kStream)
	{
		GameEvent kMsg = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
		if (kMsg != null && kMsg.strparam != null && kMsg.strparam.Count > 0)
		{
			MailData kMail = findMail(kMsg.strparam[0]);
			if (kMail != null)
			{
				// Only the cached object is changed in place; no new entry is stored.
				kMail.iReadFlag = 1;
			}
			// The counters advance even when no cached mail matched the GUID.
			++m_nDetailDirty;
			++m_nDirty;
		}
	}

	public void OnMailMailGetAffix(int iMsgType, MemoryStream kStream)
	{
		GameEvent kMsg = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
		if (kMsg != null && kMsg.strparam != null && kMsg.strparam.Count > 0 && kMsg.intparam != null && kMsg.intparam.Count > 0)
		{
			MailData kMail = findMail(kMsg.strparam[0]);
			if (kMail != null)
			{
				int iFlag = kMsg.intparam[0];
				kMail.iGainFlag = iFlag;
			}
			++m_nDetailDirty;
			++m_nDirty;
		}
	}

	/// <summary>
	/// Takes its input from the game event held by PlayerData rather than from a stream. Every int
	/// in intparam is removed as a mail ID, and the first strparam entry, if there is one, is
	/// removed as a GUID. Both parts can apply in a single call.
	/// </summary>
	public void OnMailRemove()
	{
		GameEvent kEvent = PlayerData.Instance().GetGameEvent();
		if (kEvent != null && kEvent.intparam != null)
		{
			foreach (int i in kEvent.intparam)
			{
				m_kMailAsset.Remove(i);
			}
			++m_nDirty;
		}

		if (kEvent != null && kEvent.strparam != null && kEvent.strparam.Count > 0)
		{
			removeMailByGUID(kEvent.strparam[0]);
			++m_nDirty;
		}
	}

	private bool _isEmptyString(string str)
	{
		return null == str || 0 == str.Length;
	}

	/// <summary>
	/// The out values start empty, so a false return leaves all three empty. If the mail has no
	/// sender, title or text of its own, all three come from the CSVMail row at iFormIndex.
	/// Otherwise the mail's own strings are used, and the two-character sequence backslash-n in the
	/// content becomes a line break, so "a\\nb" becomes two lines. Template text is not converted.
	/// </summary>
	public bool GetMailInfo(int mailID, out string strSenderName, out string strTitle, out string strContent)
	{
		strSenderName = string.Empty;
		strTitle = string.Empty;
		strContent = string.Empty;
		MailData kData = GetMail(mailID);
		if (null == kData)
			return false;
		if (_isEmptyString(kData.strFromName) && _isEmptyString(kData.strTitle) && _isEmptyString(kData.strText))
		{
			CSVMail.Item data = CSVMail.Instance().GetItem(kData.iFormIndex);
			if (null == data)
				return false;
			strSenderName = data.strSendName;
			strTitle = data.strTitle;
			strContent = data.strText;
		}
		else
		{
			strSenderName = kData.strFromName;
			strTitle = (kData.strTitle);
			strContent = (kData.strText);
			strContent = strContent.Replace ("\\n", Environment.NewLine);
		}
		return true;
	}

	/// <summary>
	/// Returns the cache itself, so any change a caller makes alters this system's state.
	/// </summary>
	public Dictionary<int, sanguoprotocol.MailData> GetMails()
	{
		return this.m_kMailAsset;
	}

	public MailData GetMail(int id)
	{
		{
			if (m_kMailAsset.ContainsKey(id))
			{
				return m_kMailAsset[id];
			}
		}
		return null;
	}
	public void SetSelect(MailData data)
	{
		m_kSelect = data;
	}

	public int GetDirty()
	{
		return m_nDirty;
	}

	public int GetDetailDirty()
	{
		return m_nDetailDirty;
	}
}
