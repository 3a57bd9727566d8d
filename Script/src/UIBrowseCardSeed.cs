using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * 5张卡为一节，装这5张卡的容器就是一种子
 */
public class UIBrowseCardSeed : MonoBehaviour {
	private UICardBrowse m_kParent;

	private bool m_bIsCheck;		// 是否要打钩

	private int[] m_arrGuid = new int[5] {SYSCardSystem.INVALID_GUID, SYSCardSystem.INVALID_GUID, SYSCardSystem.INVALID_GUID, SYSCardSystem.INVALID_GUID, SYSCardSystem.INVALID_GUID};

	private static bool _isAnySeedLoading = false;
	private bool m_bIsCurrentSeedLoadRequested = false;

	public void SetCheck(bool bIsCheck)
	{
		m_bIsCheck = bIsCheck;
	}

	public void SetGuid(int nIndex, int nGuid)
	{
		if (nIndex < 0 || nIndex > 4)
		{
#if UNITY_EDITOR
			Debug.LogError("SetGuid error, index wrong");
#endif			
			return;
		}

		m_arrGuid[nIndex] = nGuid;
	}

	// 设置父节点
	public void SetParent(UICardBrowse kParent)
	{
		m_kParent = kParent;
	}

	public void Load()
	{
		if (m_bIsCurrentSeedLoadRequested)
		{
			return;
		}
		
		StartCoroutine("_LoadCard");
		m_bIsCurrentSeedLoadRequested = true;
	}

	private IEnumerator _LoadCard()
	{
		while (_isAnySeedLoading)
		{
			yield return null;
		}
		
		// 加载5张卡片
		for (int i = 0; i < 5; i++)
		{
			if (m_arrGuid[i] != SYSCardSystem.INVALID_GUID)
			{
				_isAnySeedLoading = true;
				
				UIPlayerCard kPlayerCardUI = UICardFactory.GetUIPlayerCard();
				kPlayerCardUI.gameObject.SetActive(false);		// 默认把所有检索出来的卡片对象设置成不可用的，然后按照顺序显示

				UIManager.AddChild(this.gameObject, kPlayerCardUI.gameObject);

				kPlayerCardUI.SetCardGuid(m_arrGuid[i], null, EBigCardDisplayType.DT_Small);
				kPlayerCardUI.gameObject.transform.localPosition = new Vector3(188.333333f * i - 380, 0, -1);		// 在z方向上增加深度，这样可以保证3D与UI的正确遮挡
				kPlayerCardUI.gameObject.transform.localScale = new Vector3(0.52f, 0.52f, 1);
				kPlayerCardUI.gameObject.name = "card" + i;
				kPlayerCardUI.gameObject.AddComponent<UIDragPanelContents>();
				UIEventListener.Get(kPlayerCardUI.gameObject).onClick += OnCardClick;

				// 需要打钩的话就加上打钩脚本
				if(m_bIsCheck)
					kPlayerCardUI.gameObject.AddComponent<UISelectItemCard>();

				// 等待下一帧结束
				yield return new WaitForEndOfFrame();

				// 加载完毕之后显示
				kPlayerCardUI.gameObject.SetActive(true);
			}
		}

		_isAnySeedLoading = false;
	}

	// 单击了卡牌
	void OnCardClick(GameObject kGo)
	{
		int nSelectCard = kGo.GetComponent<UIPlayerCard>().GetGuid();
		bool bPressState = kGo.GetComponent<UICard>().GetPressState();
		if (bPressState) 
			return;
		
		m_kParent.onCardClick(nSelectCard);
	}

	public void Release() {
		if (!m_bIsCurrentSeedLoadRequested) {
			return;
		}
		
		stopLoad();
		for (int i = 0; i < gameObject.transform.childCount; i++) 
		{
			Destroy(gameObject.transform.GetChild(i).gameObject);
		}
	}
	private void OnDestroy() 
	{
		m_kParent		= null;
		
		stopLoad();
	}

	private void stopLoad() {
		StopCoroutine("_LoadCard");
		m_bIsCurrentSeedLoadRequested = false;
		_isAnySeedLoading = false;
	}
	
	public static void Reset() 
	{
		_isAnySeedLoading = false;
	}
}
