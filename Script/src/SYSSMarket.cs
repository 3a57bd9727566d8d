/*
 * Caches SMarket state from the server and sends market requests. Init maps SC_SMARKET_INFO to
 * OnRecSmarketInfo, which replaces the cached SCSMarketInfo and marks DTI_SMarket dirty. It maps
 * both the buy reply and the lock reply to OnBuySMarket, which patches one item's buy count. Every
 * outgoing request is a GameEvent from generateEvent, and the server reads its intparam values in
 * order. ReqNewSmaketInfo allows at most one refresh every 60 seconds, while QuerySMarket and
 * RefreshSMarket send at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class SYSSMarket:Singleton<SYSSMarket>
{
	//最多可显示60件；此处仅表示UI中最多显示件数
	public const int SMARKET_ITEM_MAX = 60;

	public bool m_bTbookStoreBuyNotice = true;
	public bool m_bTbookStoreRefreshNotice = true;

	private sanguoprotocol.SCSMarketInfo m_kSmarketInfo;
	/// <summary>
	/// Time.time of the last ReqNewSmaketInfo send; 0 means nothing has been sent yet.
	/// </summary>
	private float m_fLastUpdateTime = 0.0f;

	public void Init()
	{
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SMARKET_INFO,OnRecSmarketInfo);
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SMARKET_BUY,OnBuySMarket);
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SMARKET_LOCK_ITEM,OnBuySMarket);
		MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SMARKET_BUY_ALL,OnBuyAllSMarket);
	}

	/// <summary>
	/// Shared by reply handlers whose payload is a bare GameEvent.
	/// </summary>
	private sanguoprotocol.GameEvent parseResp(System.IO.MemoryStream kStream)
	{
		return NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.GameEvent)) as sanguoprotocol.GameEvent;
	}

	void OnRecSmarketInfo(int iMsgType, System.IO.MemoryStream kStream)
	{
		m_kSmarketInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCSMarketInfo)) as sanguoprotocol.SCSMarketInfo;
		// Marks DTI_SMarket dirty without broadcasting, whereas OnBuySMarket does both.
		PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_SMarket);
	}

	void OnBuySMarket(int iMsgType, System.IO.MemoryStream kStream)
	{
		sanguoprotocol.GameEvent result = parseResp(kStream);
		// Replies with fewer than five ints are ignored, although only the first two are read.
		if(result.intparam.Count < 5)
		{
			return;
		}
		//序列为商店ID，位置ID
		int iItemPosition = result.intparam[0];
		int iCount = result.intparam[1];
		
		if(m_kSmarketInfo.market == null)
		{
			return;
		}
		// intparam[0] is the index into market.items and intparam[1] is the new buy count, so a
		// lock reply also overwrites iBuyCount with its second value.
		m_kSmarketInfo.market.items[iItemPosition].iBuyCount = iCount;
		PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_SMarket);
		
		MessageHelper.Broadcast(MessageName.MN_SmarketBuy);
	}
	
	void OnBuyAllSMarket(int iMsgType, System.IO.MemoryStream kStream)
	{
		
	}
	
	private sanguoprotocol.GameEvent generateEvent()
	{
		sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
		// intparam starts as an empty list so callers can Add without a null check.
		gameEvent.intparam = new List<int>();
		return gameEvent;
	}
	
	/// <summary>
	/// 购买 list中 ，第一个是商店ID
	/// </summary>
	/// <returns></returns>
	public bool BuyItem(int iMarketID,int iItemPosition)
	{
		sanguoprotocol.GameEvent eventRm = generateEvent();
		eventRm.intparam.Add(iMarketID);//当商店信息（passType）==0时该字段有效
		eventRm.intparam.Add(iItemPosition);//咨询服务器协议文档。为物品在商店里的位置（下标从0开始）
		Game.Instance().GetNetMsgSender().Send(eventRm, ProtocolType.CS_SMARKET_BUY);
		// Returns true once the message is sent, not on server success; the result comes back
		// through OnBuySMarket.
		return true;
	}
	/// <summary>
	/// 查询
	/// </summary>
	/// <param name="iMarketID">为商店类型；0：代表时前时间应刷新出的商店。</param>
	public void QuerySMarket(int iMarketID)
	{
		sanguoprotocol.GameEvent eventRm = generateEvent();
		eventRm.intparam.Add(iMarketID);
		Game.Instance().GetNetMsgSender().Send(eventRm, ProtocolType.CS_SMARKET_INFO);
		// Waits on SC_SMARKET_INFO, which OnRecSmarketInfo handles.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SMARKET_INFO, 0.1f, 5.0f);
	}
	/// <summary>
	/// 刷新
	/// </summary>
	/// <param name="iMarketID">商店编号，商店类型</param>
	/// <param name="iMoneyIndex">0是花钻石，1是花绑定钻石</param>
	/// <returns></returns>
	public bool RefreshSMarket(int iMarketID,int iMoneyIndex)
	{
		sanguoprotocol.GameEvent eventRm = generateEvent();
		eventRm.intparam.Add(iMarketID);//从服务器收到的信息里就有
		eventRm.intparam.Add(iMoneyIndex);
		Game.Instance().GetNetMsgSender().Send(eventRm, ProtocolType.CS_SMARKET_REFRESH);

		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SMARKET_INFO, 0.1f, 5.0f);
		return true;
	}

	//返回当前商品的ID   Market.proto中是iMarketId
	//m_kSmarketInfo内会返回两个值：1、shopList；2、market返回是想要的值
	public int GetSMarketID()
	{
		if(m_kSmarketInfo == null || m_kSmarketInfo.market == null)
		{
			return 0;
		}

		// Returns 0 until a market has been received.
		return m_kSmarketInfo.market.iMarketCsvId;
	}

	public sanguoprotocol.SCSMarketInfo GetSMarket()
	{
		return m_kSmarketInfo;
	}
	
	public bool LockItem(int iMarketID,int iItemIndex,int iLock)
	{
		sanguoprotocol.GameEvent eventRm = generateEvent();
		eventRm.intparam.Add(iMarketID);
		eventRm.intparam.Add(iItemIndex);//协议文档上，为物品在商店里的位置
		// The order is market id, item position, then lock value.
		eventRm.intparam.Add(iLock);
		Game.Instance().GetNetMsgSender().Send(eventRm, ProtocolType.CS_SMARKET_LOCK_ITEM);
		return true;
	}
	
	public bool BuyAllItems(int iMarketID)
	{
		
		sanguoprotocol.GameEvent eventRm = generateEvent();
		eventRm.intparam.Add(iMarketID);
		Game.Instance().GetNetMsgSender().Send(eventRm, ProtocolType.CS_SMARKET_BUY_ALL);
		return true;
	}

	//返回当前商品列表
	public List<int> GetSmarketList()
	{
		List<int> kList = new List<int>();

		if (m_kSmarketInfo == null || m_kSmarketInfo.iOpenSmarketIds == null)
		{
			return kList;
		}

		// Returns the cached list itself, so any change the caller makes also alters the stored
		// info.
		kList = m_kSmarketInfo.iOpenSmarketIds;

		return kList;
	}

	public void ReqNewSmaketInfo()
	{
		// Example: after a send at 100 s, a call at 130 s returns early and a call at 161 s sends.
		// The zero check lets the first call through even within the first minute.
		if (Time.time - m_fLastUpdateTime < 60.0f && m_fLastUpdateTime != 0.0f)
		{
			return;
		}

		sanguoprotocol.GameEvent eventRm = generateEvent();
		// Market id 0 asks for the market due at the current time, as QuerySMarket describes.
		eventRm.intparam.Add(0);
		Game.Instance().GetNetMsgSender().Send(eventRm, ProtocolType.CS_SMARKET_INFO);	

		m_fLastUpdateTime = Time.time;
	}
}
