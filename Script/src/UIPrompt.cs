/*
 * Drives a red-dot badge made of a background sprite and a second sprite whose name selects the
 * content: a digit, a full mark, "!", "Ask", or nothing for the small dot. Each setter first calls
 * InitSprite to find the content sprite if none is assigned. The setters show or hide the badge's
 * own GameObject, so hiding takes the whole badge off screen.
 */
using UnityEngine;


/// <summary>
/// 提示标识
/// </summary>
public class UIPrompt : MonoBehaviour {

    /// <summary>
    /// Counts above this show the "nFull" sprite instead of a digit.
    /// </summary>
    const	int		Max_Count = 9;

    public UISprite m_kSpriteBg;                        // 红点背景      红色种类有很多种
    public UISprite m_kSprNum;                          // 数字

    //////////////////////////////////////////////////////////////////////////
    // func :  矩形红点
    //////////////////////////////////////////////////////////////////////////
    // 1、数字大于 0  小于等于9  显示相应数字
    // 2、数字 大于 9  显示 9+
    // 3、数字 0  不显示
    //////////////////////////////////////////////////////////////////////////
    public void SetData(int num)
    {
        InitSprite();

        if (0 == num)
        {
            gameObject.SetActive(false);

            m_kSprNum.gameObject.SetActive(false);
        }
        else if (Max_Count >= num)
        {
            gameObject.SetActive(true);
            if (null == m_kSprNum)
            {
                return;
            }

            // Sprite names are built from the count, so 7 becomes "n7"; the atlas needs names n1
            // through n9.
            m_kSprNum.spriteName = "n" + num;
            m_kSprNum.gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(true);
            if (null == m_kSprNum)
            {
                return;
            }
            m_kSprNum.spriteName = "nFull";
            // NGUI resizes the widget to the sprite's native pixel size, since this sprite may
            // differ in size from the digits.
            m_kSprNum.MakePixelPerfect();
            m_kSprNum.gameObject.SetActive(true);
        }
    }

    //////////////////////////////////////////////////////////////////////////
    // func :  圆形红点
    //////////////////////////////////////////////////////////////////////////
    public void SetData(string sPrompt)
    {
        InitSprite();

        // Only "!" and the empty string have an effect. Any other string leaves the badge as it
        // was.
        if (sPrompt == "!")
        {
            SetData(true);
        }
        else if (sPrompt == string.Empty)
        {
            SetData(false);
        }
    }

    public void SetData(bool bFlag)
    {
        InitSprite();

        if (bFlag)
        {
            if (null == m_kSprNum)
            {
                return;
            }
            gameObject.SetActive(true);
            m_kSprNum.spriteName = "n!";
            m_kSprNum.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public void SetDataSmall(bool bFlag)
    {
        InitSprite();

        if (bFlag)
        {
            if (null == m_kSprNum)
            {
                return;
            }
            gameObject.SetActive(true);
            m_kSprNum.gameObject.SetActive(false);
            // The background scale set here is not restored by the other setters, so a badge that
            // was once made small stays small.
            m_kSpriteBg.transform.localScale = new Vector3(22, 22, 1);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public void SetDataAsk(bool bFlag)
    {
        InitSprite();

        if (bFlag)
        {
            if (null == m_kSprNum)
            {
                return;
            }
            gameObject.SetActive(true);
            m_kSprNum.spriteName = "Ask";
            m_kSprNum.gameObject.SetActive(true);
            m_kSprNum.MakePixelPerfect();
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    // 剥离出里面的 数字提示
    void InitSprite()
    {
        // Runs its search only while m_kSprNum is unset. It takes the first UISprite under this
        // object, inactive ones included, that is not the background. The result is cached in the
        // field.
        if (null == m_kSprNum)
        {
            UISprite[] kSprites = gameObject.GetComponentsInChildren<UISprite>(true);
            if (null == kSprites)
            {
                return;
            }
            for (int i = 0; i < kSprites.Length; ++i)
            {
                if (kSprites[i] != m_kSpriteBg)
                {
                    m_kSprNum = kSprites[i];
                    break;
                }
            }
        }
    }
}
