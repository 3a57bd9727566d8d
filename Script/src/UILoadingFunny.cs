/*
 * Animates the loading screen's decoration: for Simplified Chinese a logo spins, shrinks while
 * pressed and grows back with a curve-driven burst of spin on release, and for all languages a
 * random localized tip is shown with dots appended over time. Update drives both every frame. The
 * logo uses fixed per-frame steps sized for 50 frames per second, while the tip timing uses
 * Time.deltaTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILoadingFunny : MonoBehaviour
{
    /// <summary>
    /// Random.Range excludes the upper bound, so tip numbers run from 1 to 14.
    /// </summary>
    private const int Max_Content_Num = 15;

    public BoxCollider   m_kClickArea;
    public UITexture     m_kTexChangeObj;
    public UILabel       m_kLabWord;
    public Vector2       m_kSizeBig = new Vector2(100f, 100f);
    public Vector2       m_kSizeSmall = new Vector2(50f, 50f);
    public float         m_fSizeChangeSecond= 3f;
    public float         m_fRotationChangeSecond = 3f;
    public float         m_fWordsChangeInterval = 3f;
    public AnimationCurve m_kCurve;

    private string      m_strWord;
    private Vector2     m_kSizeCurrent;
    /// <summary>
    /// Overwritten on each logo frame with the curve's time span; the 3 only holds while no logo
    /// frame has run, as in other languages.
    /// </summary>
    private float       m_nSpeedUpTime = 3f;
    private float       m_nInSpeedUpTime;
    private EChangeState m_kEcs = EChangeState.ECS_Normal;
    private float       m_fChangeWordStartTime = 0;
    private float       m_fWordAnimationStartTime = 0;
    private int         nPeriodCount = 0;
    private System.Collections.Generic.Queue<int> m_kQueueShowedWordIndex = new System.Collections.Generic.Queue<int>();

    private void Start()
    {
        // Starting at the interval makes the first Update pick a tip at once.
        m_fChangeWordStartTime = m_fWordsChangeInterval;
        m_kSizeCurrent = m_kSizeBig;
        
        if(Singleton<SdkInterface>.Instance().Data.Language != RegionLanguage.SimpleChinese)
        {
            m_kTexChangeObj.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        UpdateFunnyLogo();      //控制神器图片旋转
        ChangeWord();
    }

    /// <summary>
    /// 更新神器图片
    /// </summary>
    private void UpdateFunnyLogo()
    {
        // 只有中文才需要控制神器图片旋转
        if(Singleton<SdkInterface>.Instance().Data.Language != RegionLanguage.SimpleChinese)   // 根据需求，只有中文才变化神器logo
        {
            return;
        }

        float fDistance = (m_kSizeBig.x - m_kSizeSmall.x);
        // With sizes 100 and 50 over 3 seconds, each frame moves 50 / 150 = 0.33, so the change
        // takes 150 frames.
        float fStepLengthRecordSize = fDistance / (m_fSizeChangeSecond * 50);      // 大小变化动画的移动步长

        // 控制神器图片大小变化
        if(m_kEcs != EChangeState.ECS_Normal)       // 需要变化缩放大小
        {
            if(m_kEcs == EChangeState.ECS_Small)        // 变小动画
            {
                m_kSizeCurrent.x -= fStepLengthRecordSize;
                m_kSizeCurrent.y -= fStepLengthRecordSize;
                m_kTexChangeObj.transform.localScale = new Vector3(m_kSizeCurrent.x, m_kSizeCurrent.y, 1);

                // Only x is tested; y moves by the same x-derived step and is set exactly by the
                // snap.
                if(m_kSizeCurrent.x <= m_kSizeSmall.x)        // 到达目标大小
                {
                    m_kSizeCurrent = m_kSizeSmall;        // 矫正误差保证达到和SizeSmall完全相同
                    m_kEcs = EChangeState.ECS_Normal;
                }
            }
            else if(m_kEcs == EChangeState.ECS_Big)     // 变大动画
            {
                m_kSizeCurrent.x += fStepLengthRecordSize;
                m_kSizeCurrent.y += fStepLengthRecordSize;
                m_kTexChangeObj.transform.localScale = new Vector3(m_kSizeCurrent.x, m_kSizeCurrent.y, 1);

                if(m_kSizeCurrent.x >= m_kSizeBig.x)
                {
                    m_kSizeCurrent = m_kSizeBig;      // 矫正误差保证达到和SizeBig完全相同
                    m_kEcs = EChangeState.ECS_Normal;
                }
            }
        }

        // 控制神器图片旋转
        float fRotationWhenConstant = 360 / (this.m_fRotationChangeSecond * 50);          // 恒定转速动画每次旋转的角度
        // With the default 3 seconds the constant rate is 360 / 150 = 2.4 degrees per frame.
        float fRotationFinal = fRotationWhenConstant;
        // Recomputed each frame; the curve needs at least one key or this indexing throws.
        m_nSpeedUpTime = this.m_kCurve.keys[this.m_kCurve.length - 1].time - this.m_kCurve.keys[0].time;     // 关键帧中最大值-最小值 = 加速动画总时间
        if(this.m_nInSpeedUpTime > 0)       // 加速动画的加速时间
        {
            // 根据m_kCurve和m_nSpeedUpTime计算加速动画的每帧旋转值，根据每帧旋转值，让物体旋转。
            double nCurrentSpeedUpTime = this.m_nSpeedUpTime - this.m_nInSpeedUpTime;
            this.m_nInSpeedUpTime -= 0.02f;
            fRotationFinal = fRotationWhenConstant + this.m_kCurve.Evaluate((float)nCurrentSpeedUpTime);
        }
        
        this.m_kTexChangeObj.transform.Rotate(0, fRotationFinal, 0);
    }

    /// <summary>
    /// 随机更换文字
    /// </summary>
    private void ChangeWord()
    {
        if (!ConstString.Initialized)
        {
            m_kLabWord.text = string.Empty;
            return;
        }

        // 更新文字
        if (m_fChangeWordStartTime >= m_fWordsChangeInterval)
        {
            m_fChangeWordStartTime = 0; 
            
            // Dequeuing before enqueuing keeps up to six recent tip numbers.
            if (m_kQueueShowedWordIndex.Count > 5)
            {
                m_kQueueShowedWordIndex.Dequeue();
            }
            int nRandom = 0;
            int i;
            // Up to five draws try to avoid recent tips; if all five repeat, the last draw is
            // shown anyway.
            for (i = 0; i < 5; i++)
            {
                nRandom = UnityEngine.Random.Range(1, Max_Content_Num);
                if (!m_kQueueShowedWordIndex.Contains(nRandom))
                {
                    break;
                }
            }
            m_kQueueShowedWordIndex.Enqueue(nRandom);
            
            string strKey = string.Empty;
            // Keys use two digits: 7 gives UI_FunnyLoading_Text07 and 12 gives
            // UI_FunnyLoading_Text12.
            if (nRandom < 10)
            {
                strKey = ConstString.Lan("UI_FunnyLoading_Text0" + nRandom);
            }
            else
            {
                strKey = ConstString.Lan("UI_FunnyLoading_Text" + nRandom);
            }
            nPeriodCount = 0;
            m_strWord = strKey;
            m_kLabWord.text = m_strWord;
            this.m_fWordAnimationStartTime = 0;
        }
        else
        {
            m_fChangeWordStartTime += Time.deltaTime;
        }

        // 更新后边的省略符
        if (this.m_fWordAnimationStartTime >= (m_fWordsChangeInterval / 3 / 3))         // 省略符等时动画（匀速）更新时间
        {
            this.m_fWordAnimationStartTime = 0;
            if (nPeriodCount >= 3)
            {
                nPeriodCount = 0;
                m_kLabWord.text = m_strWord; //显示加3个点之前的话
            }
            else
            {
                nPeriodCount++;
                m_kLabWord.text += '。'; //不足三，加啊加
            }
        }
        else
        {
            this.m_fWordAnimationStartTime += Time.deltaTime;
        }
    }

    public void OnPressBG(GameObject go, bool state)
    {
        if (state)			//按下 图片缩小
        {
            m_kEcs = EChangeState.ECS_Small;
        }
        else				//松手 图片变大
        {
            m_kEcs = EChangeState.ECS_Big;
            // The burst length is whatever span the last logo frame measured from the curve.
            this.m_nInSpeedUpTime = this.m_nSpeedUpTime;        // 松手有特效加速旋转动画
            
            foreach (var nKey in this.m_kCurve.keys)
            {
                // Prints each curve key's time and value to the log on every release.
                Debug.Log(nKey.time + ": " + nKey.value);
            }
        }
    }

    private void OnClickeBG(GameObject go)
    {
    }
}
