/*
 * Renders a card portrait widget with an outline chosen by quality, a portrait texture chosen by
 * card id, a corner icon for special kinds, a killed marker, light-level effects, a top-ranking
 * effect and a gray-out mode. Particle systems in m_arrScaleEffect keep their start size
 * proportional to the object's world x scale. Those sizes are recomputed every frame from the
 * sizes captured in Awake. SetTexture and SetRebelFateIcon both load into the same m_kTexSpIcon,
 * so whichever of them runs last decides the icon shown. Wrappers usually call SetOutline, then
 * SetTexture, then SetRebelFateIcon.
 */
using UnityEngine;

/// <summary>
/// 卡牌UI组件预设
/// </summary>

public class UIPortrait : MonoBehaviour
{
	public UITexture m_kOutline;
	public UISprite m_kKilled;
	public UITexture m_kPortrait;
	public UITexture m_kTexSpIcon;
	

	/// <summary>
	/// Base start size for m_kEffect; SetOutlineEffect multiplies it by the world x scale at the
	/// time of the call.
	/// </summary>
	const float EffectSize = 8.0f;

	public GameObject m_kOutlineEffect; // 轮廓特效
	public ParticleSystem m_kEffect; // 特效
	public GameObject m_kLightEffectRoot;
	public GameObject[] m_arrLightEffect;
	public GameObject m_kFxRoot;

	bool m_bFxManagerFlag = true;

	int m_iCardID;

	public ParticleSystem[] m_arrScaleEffect;
	/// <summary>
	/// These are the authored start sizes, captured once in Awake. recalcEffectScale multiplies
	/// these rather than the current sizes, so the scaling does not compound from frame to frame.
	/// </summary>
	public float[] m_arrScaleEffectOriStartSize;
	public GameObject m_kTopRankingFx;

	void Awake()
	{
		m_arrScaleEffectOriStartSize = new float[m_arrScaleEffect.Length];
		for (int i = 0; i < m_arrScaleEffect.Length; i++ )
			m_arrScaleEffectOriStartSize[i] = m_arrScaleEffect[i].startSize;
		recalcEffectScale();
	}

	void Update()
	{
		recalcEffectScale();
	}

	void recalcEffectScale()
	{
		// Example: an authored size of 2 at a world x scale of 0.5 gives a start size of 1.
		for (int i = 0; i < m_arrScaleEffect.Length; i++)
			m_arrScaleEffect[i].startSize = transform.lossyScale.x * m_arrScaleEffectOriStartSize[i];
	}

	public void SetOutline(int nQuality, int nSubQuality = 0)
	{
		// Prefabs without an outline texture accept the call and do nothing.
		if (null == m_kOutline)
		{
			return;
		}

		string szOutline = Singleton<SYSCardSystem>.Instance().GetCardIconOutline(nQuality, nSubQuality);

		RenderUtility.LoadUITexture(m_kOutline, szOutline,
			RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
			"Common/Bg/Transparent");
	}

	public void SetTexture( int nCardId )
	{
		m_iCardID = nCardId;
		m_kKilled.gameObject.SetActive(false);

		string iconPortrait = CSVUtility.GetWarriorBitIconPortrait( nCardId );
		// The lookup returns "none" for an unknown id; the portrait is then left as it was and
		// only an error is logged.
		if ( "none" != iconPortrait )
		{
			m_kPortrait.material = RenderUtility.CreateMaterial(RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
			RenderUtility.LoadUITexture( m_kPortrait, iconPortrait, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                "UITexture/card_list/who");
			m_kPortrait.gameObject.SetActive(true);
		}else
		{
			Debug.LogError("Can not find card id: "+nCardId);
		}

		// IsSpecialCard returns an int, and only 1 counts as special. Any other value hides the
		// icon before the table check below.
		bool isSp = Singleton<SYSCardSystem>.Instance().IsSpecialCard( nCardId )==1;
		if ( isSp )
		{
			m_kTexSpIcon.gameObject.SetActive(true);
			RenderUtility.LoadUITexture( m_kTexSpIcon, "UI/BigCard/Icon_CardSpeical_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                "Common/Bg/Transparent" );
		}else
		{
			m_kTexSpIcon.gameObject.SetActive(false);
		}
		// This check runs after the special check, so nUncommon 2 or 3 loads over the special
		// icon. Any other value keeps what the special check set, and so does a missing table row.
		CSVCard.Item card = CSVCard.Instance().GetItem(nCardId);
		if (card != null)
		{
			if (card.nUncommon == 2) // 觉醒
			{
				m_kTexSpIcon.gameObject.SetActive(true);
				RenderUtility.LoadUITexture(m_kTexSpIcon, "Common/ResouceIcon/Small/icon_small_juexing_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
					"Common/Bg/Transparent");
			}

			if (card.nUncommon == 3) // 夺天
			{
				m_kTexSpIcon.gameObject.SetActive(true);
				RenderUtility.LoadUITexture(m_kTexSpIcon, "Common/ResouceIcon/Small/icon_small_duotian_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
					"Common/Bg/Transparent");
			}
		}
	}

	public void SetRebelFateIcon(Card kCard)
	{
		// The icon is shown only for quality 5 with sub-quality 3 and a finished rebel fate.
		// Otherwise the current icon state is left untouched.
		if (5 == kCard.Quality() && 3 == kCard.SubQuality() && kCard.GetIsFinishRebelFate())
		{
			SetRebelFateIconWithoutCheck();
		}
	}

	public void SetRebelFateIconWithoutCheck()
	{
		m_kTexSpIcon.gameObject.SetActive(true);
		RenderUtility.LoadUITexture(m_kTexSpIcon, "UI/BigCard/Icon_CardSpeical01_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
          "Common/Bg/Transparent" );
	}

	public void SetDefaultTexture()
	{
		m_kPortrait.material = RenderUtility.CreateMaterial(RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
		RenderUtility.LoadDefaultTexture( m_kPortrait, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "UITexture/card_list/who");

		HideAllIcon(false);
	}

	// 显示假卡牌
	public void SetFakeCard(string strPath)
	{
		// A fresh material is created before every load, as in SetTexture.
		m_kPortrait.material = RenderUtility.CreateMaterial(RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);

		// An empty or null path hides the portrait entirely; UIPortraitById.SetEmptyCard relies on
		// this.
		if (string.IsNullOrEmpty(strPath))
		{
			m_kPortrait.gameObject.SetActive(false);
		}
		else
		{
			RenderUtility.LoadUITexture( m_kPortrait, strPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                "UITexture/card_list/who" );
			m_kPortrait.gameObject.SetActive(true);
		}

		HideAllIcon(false);
	}

	/// <summary>
	/// Passing false hides both the corner icon and the top-ranking effect, so default and fake
	/// cards show neither.
	/// </summary>
	private void HideAllIcon(bool flag)
	{
		m_kTexSpIcon.gameObject.SetActive(flag);
		m_kTopRankingFx.SetActive(flag);
	}

	public void SetKilled(bool bFlag)
	{
		if (bFlag)
		{
			m_kKilled.gameObject.SetActive(true);
		}
		else
		{
			m_kKilled.gameObject.SetActive(false);
		}
	}

	public void SetOutlineEffect(bool bActive)
	{
		// The size is read once here, so unlike m_arrScaleEffect it does not follow later scale
		// changes.
		float scale = this.gameObject.transform.lossyScale.x;
		m_kEffect.startSize = scale * EffectSize;
		m_kOutlineEffect.SetActive(bActive);
	}

	public void SetFxManager(bool bFlag)
	{
		m_kFxRoot.SetActive(bFlag);
	}

	public void SetLightLevel(int nLightLevel)
	{
		if (null != m_kLightEffectRoot && null != m_arrLightEffect)
		{
			// Light levels are 1-based: level 2 shows only m_arrLightEffect[1]. Level 0, or any
			// level above the array length, hides the whole root. If the root or the array is
			// missing, the call does nothing.
			if (1 <= nLightLevel && nLightLevel <= m_arrLightEffect.Length)
			{
				m_kLightEffectRoot.SetActive(true);

				for (int i = 0; i < m_arrLightEffect.Length; ++i)
				{
					m_arrLightEffect[i].SetActive(i == (nLightLevel - 1));
				}
			}
			else
			{
				m_kLightEffectRoot.SetActive(false);
			}
		}
	}

	public void SetTopListFx(bool bFlag)
	{
		m_kTopRankingFx.transform.localScale = new Vector3(1, 1, 1);
		m_kTopRankingFx.SetActive(bFlag);
	}

	public void SetGray(bool bFlag)
	{
		if (bFlag)
		{
			// Inactive children are included. The portrait is darkened to 0.5 and the other
			// textures to 0.6, while sprites get 0.7 with alpha 0.8. Clearing the gray sets
			// everything to opaque white, so any other tint on these widgets is lost.
			UITexture[] kTexs = this.gameObject.GetComponentsInChildren<UITexture>(true);
			for (int i = 0; i < kTexs.Length; ++i)
			{
				if (kTexs[i] == m_kPortrait)
				{
					kTexs[i].color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				}
				else
				{
					kTexs[i].color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
				}
			}

			UISprite[] kSprs = this.gameObject.GetComponentsInChildren<UISprite>(true);
			for (int i = 0; i < kSprs.Length; ++i)
			{
				kSprs[i].color = new Color(0.7f, 0.7f, 0.7f, 0.8f);
			}
		}
		else
		{
			UITexture[] kTexs = this.gameObject.GetComponentsInChildren<UITexture>(true);
			for (int i = 0; i < kTexs.Length; ++i)
			{
				kTexs[i].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}

			UISprite[] kSprs = this.gameObject.GetComponentsInChildren<UISprite>(true);
			for (int i = 0; i < kSprs.Length; ++i)
			{
				kSprs[i].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}
	}
}
