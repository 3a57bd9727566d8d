/*
 * Lays out pre-placed sprites in a row from a list of atlas sprite names, centred around x 0. Show
 * assigns the names, sizes each sprite and places it using the running sum of widths. The Set
 * methods apply alpha, colour or depth to every sprite. Update forces every sprite's alpha to the
 * field a on each frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIAtlasTypography : MonoBehaviour
{
	/// <summary>
	/// Applied to every sprite's colour alpha in Update each frame, so a SetAlpha value holds only
	/// until the next frame.
	/// </summary>
	public float a = 1f;
    public float scale = 1f;

    public List<UISprite> m_kSpriteList = new List<UISprite>();

	void Update()
	{
		foreach (var key in m_kSpriteList)
		{
			key.color = new Color(key.color.r, key.color.g, key.color.b, a);
		}
	}

    public void Show(List<string> kSpriteNameList, float offset = 0, bool flatAtlas = true)
    {
        if (flatAtlas)
        {
            // With flatAtlas on, all sprites are hidden first, so slots left over from a longer
            // earlier call disappear. With it off, unused sprites keep their state and no sprite
            // is moved.
            _setAllActive(false);
        }

        // When there are more names than sprites, the method logs and returns. If flatAtlas was
        // on, every sprite has already been hidden by then.
        if (kSpriteNameList.Count > m_kSpriteList.Count)
        {
            Debug.LogError("[UIAtlasTypography] sprite out of range");
            return;
        }

        float fSumWidth = 0.0f;
        List<float> kWidthCounter = new List<float>();
        for (int i = 0; i < kSpriteNameList.Count; ++i)
        {
            m_kSpriteList[i].spriteName = kSpriteNameList[i];
            m_kSpriteList[i].MakePixelPerfect();
            // MakePixelPerfect resets the size first, then scale multiplies it. The width used
            // below is the resulting localScale.x.
            m_kSpriteList[i].gameObject.transform.localScale *= scale;

            float width = m_kSpriteList[i].gameObject.transform.localScale.x;

            // Stores each sprite's starting x, which is the sum of the widths before it.
            kWidthCounter.Add(fSumWidth);
            fSumWidth += width;

            m_kSpriteList[i].gameObject.SetActive(true);
        }

        if (flatAtlas)
        {
            float start = fSumWidth / 2;
            for (int i = 0; i < kWidthCounter.Count; ++i)
            {
                // For example, widths 20, 30 and 10 give a sum of 60 and start 30, so x is -30,
                // -10 and 20. With offset 2, each sprite also shifts left by 2 times its index,
                // giving -30, -12 and 16.
                float offsetX = -start + kWidthCounter[i] - (offset * i);

                m_kSpriteList[i].transform.localPosition = new Vector3(offsetX, 0.0f, 0.0f);
            }
        }
    }

    public void SetAlpha(float fAlpha)
    {
        foreach (var key in m_kSpriteList)
        {
            key.alpha = fAlpha;
        }
    }

    public void SetColor(float r, float g, float b)
    {
        foreach (var key in m_kSpriteList)
        {
            // Keeps each sprite's current alpha and replaces only its RGB.
            float a = key.alpha;
            key.color = new Color(r, g, b, a);
        }
    }

    public void SetColor(Color clr)
    {
        foreach (var key in m_kSpriteList)
        {
            float a = key.alpha;
            key.color = new Color(clr.r, clr.g, clr.b, a);
        }
    }

    public void SetDepth(int nDepth)
    {
        foreach (var key in m_kSpriteList)
        {
            key.depth = nDepth;
        }
    }

    private void _setAllActive(bool bActive)
    {
        foreach (var key in m_kSpriteList)
        {
            key.gameObject.SetActive(bActive);
        }
    }
}
