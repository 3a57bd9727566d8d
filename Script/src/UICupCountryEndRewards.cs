/*
 * Shows the merit settlement popup. RefreshUI computes the breakdown: base merit, a bonus from top
 * rank or rank title, the summed city coefficients, the final total and the converted reward. It
 * creates one coefficient label per occupied city plus a multiplier label, then starts
 * startIncreaseShowInfo. That coroutine runs four stage coroutines in strict order. Each stage
 * signals completion through the shared nextIncrease flag, and the second and third stages also
 * read m_startIncreaseTime, which is set just before each stage starts. The close button works
 * only after the last stage sets showAllFlag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICupCountryEndRewards : MonoBehaviour
{
    /// <summary> "战功"实际数值 </summary>
    public UILabel m_kZhanGong;

    /// <summary> "+"号 </summary>
    public GameObject m_kPlusSign;

    /// <summary> “排名奖励” </summary>
    public GameObject m_kRankigLabel;

    /// <summary> 排名奖励的数值 </summary>
    public UILabel m_kRankingReward;

    /// <summary> 总战功数值（自出，最终结算时的总战功数值）totalZhanGong 第一次出现 </summary>
    public UILabel m_kTotalZhanGong1;

    /// <summary> 城市战功加成X 几 的 显示 </summary>
    public GameObject m_kCityAddiLabel;

    /// <summary> 总战功数值（自出，最终结算时的总战功数值）totalZhanGong 第二次出现 </summary>
    public UILabel m_kTotalZhanGong2;

    /// <summary> 元宝图标 </summary>
    public GameObject m_kRewardsIcon;

    /// <summary> 元宝数值 </summary>
    public UILabel m_kRewards;

    public GameObject m_kBtnClose;

    /// <summary>
    /// 奖励系数
    /// </summary>
    public UIPanel m_kClipViewPanel;

    public SpringPanel m_kSpringPanel;

    public GameObject m_kCoeffProtocal;
    public UIGrid m_kCoeffGrid;

    /// <summary>
    /// Set only at the end of the full animation; until then the close button is ignored.
    /// </summary>
    private bool showAllFlag = false;
    /// <summary>
    /// 进行第二次递增时的总战功数值
    /// </summary>
    private int m_totalZhanGong2;
    /// <summary>
    /// Reward amount counted up in the third stage.
    /// </summary>
    private int m_rewards;

    /// <summary>
    /// 开始递增的时间
    /// </summary>
    private float m_startIncreaseTime;

    /// <summary>
    /// 允许下一次递增
    /// </summary>
    private bool nextIncrease = false;

    /// <summary>
    /// 第二次递增需要的时间
    /// </summary>
    public float m_kSecondIncreaseNeedTime = 1.5f;

    /// <summary>
    /// 第三次递增需要的时间
    /// </summary>
    public float m_kThirdIncreaseNeedTime = 1.5f;

    /// <summary>
    /// Total time over which the coefficient labels are revealed one after another.
    /// </summary>
    private float m_kCoeffShowNeedTime = 0.8f;

    /// <summary>
    /// Coefficient labels created by the latest RefreshUI, destroyed at the start of the next call.
    /// </summary>
    private List<GameObject> m_kRewardCoeffLabels = new List<GameObject>();

    /// <summary>
    /// NGUI color markup; "[-]" closes the color opened before it.
    /// </summary>
    private string m_Color = "[fedc6f]";
    private string m_CityAdditionColor = "[f64848]X {0}[-]";
    private string m_rewardsColor = "：[fedc6f]{0}[-]";

    /// <summary>
    /// Hides every element that the stages reveal, so they appear in order. The coefficient
    /// template is hidden too, so clones made from it start hidden.
    /// </summary>
    private void Awake()
    {
        m_kPlusSign.SetActive(false);
        m_kRankigLabel.SetActive(false);
        m_kRankingReward.gameObject.SetActive(false);
        m_kTotalZhanGong1.gameObject.SetActive(false);
        m_kCityAddiLabel.SetActive(false);
        m_kTotalZhanGong2.gameObject.SetActive(false);
        m_kRewardsIcon.SetActive(false);
        m_kRewards.gameObject.SetActive(false);
        m_kCoeffProtocal.gameObject.SetActive(false);
        UIEventListener.Get(m_kBtnClose).onClick += OnClickClose;
    }

    private void OnClickClose(GameObject go)
    {
        // Clicks during the animation do nothing.
        if (showAllFlag)
        {
            Game.Instance().LoadLastCityScene();
        }
    }

    public void RefreshUI()
    {
        // 战功数值（自出，战斗结算出的战功值） zhanGong
        // 排名增加奖励 增加的战功值（溢出的） rankingReward
        // 最终结算时，总战功数值（自出，最终结算时的总战功数值） totalZhanGong
        // 城市战功加成X  城市战功加成倍数 城市奖励系数

        // 战功
        int zhanGong = Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfZhangong;

        // 计算排名奖励
        int rankingReward = 0;
        // A top rank of 0 or above takes its bonus from the top-rank table. Otherwise a rank title
        // of 0 or above uses the title table. A failed lookup leaves the bonus at 0.
        int topRank = Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfTopRank;
        int junjie = Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfJunjie;
        if (topRank >= 0)
        {
            if (!CSVCupCountryTop.Instance().GetAddReward(topRank, out rankingReward))
            {
                rankingReward = 0;
            }
        }
        else if (junjie >= 0)
        {
            if (!CSVCupCountryJunjieConf.Instance().GetAddReward(junjie, out rankingReward))
            {
                rankingReward = 0;
            }
        }

        m_kZhanGong.text = m_Color + zhanGong.ToString();
        m_kRankingReward.text = m_Color + rankingReward.ToString();
        // First total, such as 1000 merit plus a 200 bonus shown as "=1200".
        m_kTotalZhanGong1.text = "=" + m_Color + (zhanGong + rankingReward).ToString();


        // 清空城市奖励加成
        for (int i = 0; i < m_kRewardCoeffLabels.Count; i++)
        {
            // Removes labels from an earlier call so repeated refreshes do not stack them in the
            // grid.
            Destroy(m_kRewardCoeffLabels[i]);
        }
        m_kRewardCoeffLabels.Clear();

        // 城市计算
        List<uint> lCityIds = Singleton<SYSCupCountrySystem>.Instance().m_lCityIds;
        double coefficientCount = 0.0;
        if (lCityIds != null)
        {
            for (int i = 0; i < lCityIds.Count; i++)
            {
                // City ids missing from the city table add no coefficient and no label.
                CSVCupCountryCitys.Item data = CSVCupCountryCitys.Instance().GetItem((int)lCityIds[i]);
                if (data != null)
                {
                    coefficientCount += data.dRewardCoeff;
                    // Clones the hidden template under the grid; showRewardCoeffs activates the
                    // clones later.
                    GameObject temp = NGUITools.AddChild(m_kCoeffGrid.gameObject, m_kCoeffProtocal);
                    if (temp != null)
                    {
                        m_kRewardCoeffLabels.Add(temp);

                        temp.transform.localScale = new Vector3(25, 25, 1);
                        UILabel tempLabel = temp.GetComponent<UILabel>();
                        // "0.##" keeps at most two decimals: 0.2 shows as "0.2", 0.333 as "0.33"
                        // and 1.0 as "1".
                        string coefficient = StringHelper.SafeStringFormat("{0:0.##}", data.dRewardCoeff);
                        tempLabel.text = StringHelper.SafeStringFormat("+{0}({1})", coefficient, data.strName);
                    }
                }
            }
        }

        // The multiplier starts at 1, so two cities with 0.2 and 0.3 give 1.5 and the last label
        // reads "X 1.5".
        double coefficient2 = 1.0 + coefficientCount;
        GameObject temp2 = NGUITools.AddChild(m_kCoeffGrid.gameObject, m_kCoeffProtocal);
        if (temp2 != null)
        {
            m_kRewardCoeffLabels.Add(temp2);

            temp2.transform.localScale = new Vector3(25, 25, 1);
            UILabel tempLabel = temp2.GetComponent<UILabel>();
            string coefficient = StringHelper.SafeStringFormat("{0:0.##}", coefficient2);
            tempLabel.text = StringHelper.SafeStringFormat(m_CityAdditionColor, coefficient);
        }

        // 城市系数
        m_totalZhanGong2 = (int)((zhanGong + rankingReward) * coefficient2);

        // 元宝计算
        var cfgItem = CSVCupCountryConf.Instance().GetItem(1);
        // Converts the total with the ratio from config row 1, or gives 0 when that row is
        // missing; 1800 at a ratio of 0.1 gives 180.
        m_rewards = (int)(m_totalZhanGong2 * ((cfgItem != null) ? cfgItem.dZGRewardRetio : 0));

        // Both numbers start at zero because the later stages count them up.
        m_kTotalZhanGong2.text = "0";
        m_kRewards.text = StringHelper.SafeStringFormat(m_rewardsColor, "0");

        StartCoroutine(startIncreaseShowInfo());
    }

    /// <summary>
    /// Each stage clears nextIncrease, records the start time and starts its coroutine. It then
    /// polls every frame until that coroutine sets nextIncrease, which keeps the four stages
    /// strictly sequential.
    /// </summary>
    IEnumerator startIncreaseShowInfo()
    {
        nextIncrease = false;
        m_startIncreaseTime = Time.time;
        StartCoroutine(setFirstIncrease());
        while (!nextIncrease)
        {
            yield return null;
        }

        nextIncrease = false;
        m_startIncreaseTime = Time.time;
        StartCoroutine(showRewardCoeffs());
        while (!nextIncrease)
        {
            yield return null;
        }

        nextIncrease = false;
        m_startIncreaseTime = Time.time;
        m_kTotalZhanGong2.gameObject.SetActive(true);
        StartCoroutine(setSecondIncrease());
        while (!nextIncrease)
        {
            yield return null;
        }

        nextIncrease = false;
        m_startIncreaseTime = Time.time;
        m_kRewardsIcon.SetActive(true);
        m_kRewards.gameObject.SetActive(true);
        StartCoroutine(setThirdIncrease());
        while (!nextIncrease)
        {
            yield return null;
        }
        showAllFlag = true;
    }


    /// <summary>
    /// 赠送战功的相关
    /// </summary>
    IEnumerator setFirstIncrease()
    {
        // Reveals the bonus, then the first total, then the city multiplier text, each 0.8 s
        // apart, for 3.2 s in all.
        yield return new WaitForSeconds(0.8f);
        m_kPlusSign.SetActive(true);
        m_kRankigLabel.SetActive(true);
        m_kRankingReward.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        m_kTotalZhanGong1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        m_kCityAddiLabel.SetActive(true);
        yield return new WaitForSeconds(0.8f);

        nextIncrease = true;
    }

    /// <summary>
    /// 激励显示
    /// </summary>
    IEnumerator showRewardCoeffs()
    {
        // RefreshUI normally appends at least the multiplier label, so this branch is skipped only
        // when no clone was created.
        if (m_kRewardCoeffLabels.Count > 0)
        {
            m_kCoeffGrid.enabled = true;
            m_kCoeffGrid.repositionNow = true;
            // Spreads the reveal time evenly, so 4 labels get 0.2 s each.
            float fPerTimes = m_kCoeffShowNeedTime / m_kRewardCoeffLabels.Count;
            // 显示的元素个数
            int showedItemCount = (int)(m_kClipViewPanel.clipRange.w / m_kCoeffGrid.cellHeight);
            for (int i = 0; i < Math.Min(m_kRewardCoeffLabels.Count, showedItemCount); i++)
            {
                m_kRewardCoeffLabels[i].SetActive(true);
                yield return new WaitForSeconds(fPerTimes);
            }

            if (m_kRewardCoeffLabels.Count > showedItemCount)
            {
                for (int i = showedItemCount; i < m_kRewardCoeffLabels.Count; i++)
                {
                    m_kRewardCoeffLabels[i].SetActive(true);
                    // Each label past the visible rows moves the spring target down by one more
                    // cell, so with 5 visible rows the sixth label sets the target to one cell
                    // height.
                    m_kSpringPanel.target.y = m_kCoeffGrid.cellHeight * (i + 1 - showedItemCount);
                    m_kSpringPanel.enabled = true;
                    yield return new WaitForSeconds(fPerTimes);
                }
            }

        }

        yield return new WaitForSeconds(0.8f);
        nextIncrease = true;
    }

    /// <summary>
    /// 第二次递增,总战功显示
    /// </summary>
    IEnumerator setSecondIncrease()
    {
        float percent = 0.0f;
        // Counts linearly from 0 to the total over m_kSecondIncreaseNeedTime; 1800 over 1.5 s
        // shows 900 at 0.75 s. The loop ends before the fraction reaches 1, so the exact total is
        // set afterwards.
        while (Time.time < m_startIncreaseTime + m_kSecondIncreaseNeedTime)
        {
            percent = (Time.time - m_startIncreaseTime) / m_kSecondIncreaseNeedTime;
            int showTotalZhanGong = (int)(m_totalZhanGong2 * percent);
            m_kTotalZhanGong2.text = showTotalZhanGong.ToString();
            yield return null;
        }
        m_kTotalZhanGong2.text = m_totalZhanGong2.ToString();

        yield return new WaitForSeconds(1f);
        nextIncrease = true;
    }

    /// <summary>
    /// 第三次递增显示
    /// </summary>
    IEnumerator setThirdIncrease()
    {
        float percent = 0.0f;
        while (Time.time < m_startIncreaseTime + m_kThirdIncreaseNeedTime)
        {
            Debug.Log("startIncreaseTime=" + m_startIncreaseTime);
            percent = (Time.time - m_startIncreaseTime) / m_kThirdIncreaseNeedTime;
            // Moves the total into the reward: the total drains while the reward fills, so halfway
            // through 1800 shows 900 and 180 shows 90.
            int showTotalZhanGong = (int)(m_totalZhanGong2 * (1 - percent));
            int showRewards = (int)(m_rewards * percent);
            m_kTotalZhanGong2.text = showTotalZhanGong.ToString();
            m_kRewards.text = StringHelper.SafeStringFormat(m_rewardsColor, showRewards.ToString());
            yield return null;
        }
        // The exact end values are set after the loop, because the last frame inside it stops
        // short of 100 percent.
        m_kTotalZhanGong2.text = "0";
        m_kRewards.text = StringHelper.SafeStringFormat(m_rewardsColor, m_rewards.ToString());
        nextIncrease = true;
    }

}
