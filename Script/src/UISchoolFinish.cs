/*
 * Shows the result of one finished training for a card: the team and self skills with their
 * quality textures, names and descriptions, plus buttons to train again, confirm the result or
 * refuse it. UISchool calls SetData for each queued result, which activates this object. Each
 * button path ends by sending a request through SYSSchool and hiding the object. UISchool's Update
 * relies on that hidden state to show the next result.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISchoolFinish : UIScriptBase {
    #region Other

    public UISchool m_kPanelSchool;

    public GameObject m_kObjParent;

    public UILabel m_kLabSkillTeamName;
    public UILabel m_kLabSkillSelfName;
    public UILabel m_kLabSkillTeamDesc;
    public UILabel m_kLabSkillSelfDesc;
    public UITexture m_kTexQuailtyTeam;
    public UITexture m_kTexQuailtySelf;
    public UILabel m_kLabQuailtyTeam;
    public UILabel m_kLabQuailtySelf;

    public List<GameObject> m_kListFx;

    public UILabel m_kLabTitle;
    /// <summary>
    /// The three buttons are created in SetData under m_kObjParent the first time and reused on
    /// later calls.
    /// </summary>
    UICommonButton m_kBtnAgain;
    UICommonButton m_kBtnFinish;
    UICommonButton m_kBtnRefuse;
    void Start()
    {}

    private int m_nQuailtyTeam = 0;
    private int m_nQuailtySelf = 0;
    /// <summary>
    /// Loaded from CSVSchoolConf item 1 on the first SetData and kept. It supplies the cost of
    /// training again.
    /// </summary>
    private CSVSchoolConf.Item m_kItemConf;
    private int m_nGuid = SYSCardSystem.INVALID_GUID;
    /// <summary>
    /// Field and card of the result now shown. The requests sent from this panel use them.
    /// </summary>
    private int m_nFieldIndex = -1;
    /// <summary>
    /// Both qualities come from the skill index alone, and the effect shown matches the higher of
    /// the two.
    /// </summary>
    public void SetData(int nGuid, int nSkillIndex, int nFieldIndex = -1)
    {
        gameObject.SetActive(true);
        m_nQuailtyTeam = Singleton<SYSSchool>.Instance().GetSchoolSkillQuailty(nSkillIndex, ESchoolSkillType.ESST_Team);
        m_nQuailtySelf = Singleton<SYSSchool>.Instance().GetSchoolSkillQuailty(nSkillIndex, ESchoolSkillType.ESST_Self);
        if (m_kListFx != null)
        {
            for (int i = 0; i < m_kListFx.Count; ++i)
            {
                m_kListFx[i].SetActive(false);
            }
            // For example, a team quality of 2 and a self quality of 3 give 3.
            int nType = (m_nQuailtySelf <= m_nQuailtyTeam) ? m_nQuailtyTeam : m_nQuailtySelf;
            // The switch indexes up to 2, so it runs only when at least three effects are set. N
            // and R share the first effect, and a value outside the four cases shows none.
            if (m_kListFx.Count > 2)
            {
                switch ((ESchoolQuailty)nType)
                {
                    case ESchoolQuailty.ESQ_N:
                    case ESchoolQuailty.ESQ_R:
                        {
                            m_kListFx[0].SetActive(true);
                            break;
                        }
                    case ESchoolQuailty.ESQ_SR:
                        {
                            m_kListFx[1].SetActive(true);
                            break;
                        }
                    case ESchoolQuailty.ESQ_SSR:
                        {
                            m_kListFx[2].SetActive(true);
                            break;
                        }
                }
            }
        }

        if (m_kItemConf == null)
        {
            m_kItemConf = CSVSchoolConf.Instance().GetItem(1);
        }
        m_nGuid = nGuid;
        m_nFieldIndex = nFieldIndex;
        // The texture path and the localized label key are built by appending the quality number.
        // For example, quality 2 gives Common/Bg/bg_ZhanYi02_Tex and key UI_School_Quailty2.
        string szTexPath = "Common/Bg/bg_ZhanYi0" + m_nQuailtyTeam + "_Tex";
        RenderUtility.LoadUITexture(m_kTexQuailtyTeam, szTexPath,RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
        m_kLabQuailtyTeam.text = ConstString.Lan("UI_School_Quailty" + m_nQuailtyTeam);
        m_kLabSkillTeamName.text = Singleton<SYSSchool>.Instance().GetSchoolSkillName(nGuid, nSkillIndex,ESchoolSkillType.ESST_Team);

        // When BeConnectLan is set and the skill row exists, the text from
        // GetSchoolRealTeamSkillId is appended to the name.
        if(SYSServerSystem.Instance().BeConnectLan)
        {
            CSVSchoolSkillItem.Item kSkillItem = CSVSchoolSkillItem.Instance().GetItem(nSkillIndex);
            if (kSkillItem != null)
            {
                m_kLabSkillTeamName.text += Singleton<SYSSchool>.Instance().GetSchoolRealTeamSkillId(nGuid, kSkillItem,ESchoolSkillType.ESST_Team);
            }

        }

        m_kLabSkillTeamDesc.text = Singleton<SYSSchool>.Instance().GetSchoolSkillDesc(nGuid, nSkillIndex, ESchoolSkillType.ESST_Team);
        szTexPath = "Common/Bg/bg_ZhanYi0" + m_nQuailtySelf + "_Tex";
        RenderUtility.LoadUITexture(m_kTexQuailtySelf, szTexPath,RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
        m_kLabQuailtySelf.text = ConstString.Lan("UI_School_Quailty" + m_nQuailtySelf);

        m_kLabSkillSelfName.text = Singleton<SYSSchool>.Instance().GetSchoolSkillName(nGuid, nSkillIndex, ESchoolSkillType.ESST_Self);

        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        if (m_kLabTitle != null)
        {
            m_kLabTitle.text = string.Format(ConstString.UI_School_Notice20, kCard.Name());
        }

        if(SYSServerSystem.Instance().BeConnectLan)
        {
            CSVSchoolSkillItem.Item kSkillItem = CSVSchoolSkillItem.Instance().GetItem(nSkillIndex);
            if (kSkillItem != null)
            {
                m_kLabSkillSelfName.text += Singleton<SYSSchool>.Instance().GetSchoolRealTeamSkillId(nGuid, kSkillItem, ESchoolSkillType.ESST_Self);
            }

        }

        m_kLabSkillSelfDesc.text = Singleton<SYSSchool>.Instance().GetSchoolSkillDesc(nGuid, nSkillIndex, ESchoolSkillType.ESST_Self);

        if (m_kObjParent != null)
        {
            if (m_kBtnAgain == null)
            {
                Vector3 vPos = new Vector3(-180f, -120f, -5f);
                m_kBtnAgain = Singleton<UIManager>.Instance().GetCommonButton(m_kObjParent, vPos);
            }
            m_kBtnAgain.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnGoSchoolAgain, ConstString.UI_School_Notice15, string.Empty, string.Empty, false);
            m_kBtnAgain.SetButtonState(m_kItemConf.sTrainCostRes);
            if (m_kBtnFinish == null)
            {
                Vector3 vPos = new Vector3(180f, -120f, -5f);
                m_kBtnFinish = Singleton<UIManager>.Instance().GetCommonButton(m_kObjParent, vPos);
            }
            m_kBtnFinish.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnReqFinishTrainConfirm, ConstString.UI_School_Notice38, string.Empty, string.Empty, false);
            if (m_kBtnRefuse == null)
            {
                Vector3 vPos = new Vector3(0f, -120f, -5f);
                m_kBtnRefuse = Singleton<UIManager>.Instance().GetCommonButton(m_kObjParent, vPos);
            }
            m_kBtnRefuse.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnReqFinishTrainRefuse, ConstString.UI_School_Notice39, string.Empty, string.Empty, false);
        }
    }

    void OnGoSchoolAgain()
    {
        string szInfo = SYSInfoSystem.Instance().CheckResource(m_kItemConf.sTrainCostRes);
        if (!string.IsNullOrEmpty(szInfo))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(szInfo);
            return;
        }
        // A team quality of 3 or more asks for confirmation before training again, while lower
        // qualities train at once.
        if (m_nQuailtyTeam >= 3)
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_School_Notice35, OnReqSchool, null);
        }
        else
        {
            OnReqSchool();
        }
    }

    /// <summary>
    /// First sends a train-end with flag 0, which also hides this object. Then it requests a new
    /// training with the field index and card guid, in that order.
    /// </summary>
    void OnReqSchool()
    {
        List<int> kList = new List<int>();
        kList.Add(m_nFieldIndex);
        kList.Add(m_nGuid);
        OnDoFinishTrainRefuse();
        Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Train, kList);
    }

    void OnReqFinishTrainConfirm()
    {
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_School_Notice40, OnDoFinishTrainConfirm, null);
    }

    void OnReqFinishTrainRefuse()
    {
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_School_Notice41, OnDoFinishTrainRefuse, null);
    }

    /// <summary>
    /// The train-end list holds the field index, then a flag: 1 here for confirm, and 0 in
    /// OnDoFinishTrainRefuse for refuse.
    /// </summary>
    void OnDoFinishTrainConfirm()
    {
        List<int> kList = new List<int>();
        kList.Add(m_nFieldIndex);
        kList.Add(1);
        Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Train_End, kList);
        // Hiding this object lets UISchool's Update show the next queued result.
        gameObject.SetActive(false);
    }

    void OnDoFinishTrainRefuse()
    {
        List<int> kList = new List<int>();
        kList.Add(m_nFieldIndex);
        kList.Add(0);
        Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Train_End, kList);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Height of the team description label in scaled units plus 20. For example, a relative height
    /// of 3 at scale 24 gives 92.
    /// </summary>
    public float GetrelativeSizeY()
    {
        return m_kLabSkillTeamDesc.relativeSize.y * m_kLabSkillTeamDesc.transform.localScale.y + 20;
    }
    #endregion
}
