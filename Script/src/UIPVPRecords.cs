/*
 * Lists battle records between two teams for one round in a scrolling grid. Awake clones the item
 * template 18 times, keeps each clone's record component and wires its Watch button. Fill puts
 * records into that pool in order and hides unused rows; Update re-fills when the Records data
 * version changes and, when the grid is not being laid out, works out which row sits at the centre
 * from the scroll offset. A Watch click posts the battle id to the record URL and starts a replay
 * from the returned data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class UIPVPRecords : MonoBehaviour
{
    /// <summary>
    /// Pool size; records past the 18th are not shown.
    /// </summary>
    private const int maxrecord = 18;
    public GameObject m_kGrid;
    public GameObject m_kItem;
    public GameObject m_kPrompt;
    List<UIRecordAbstract> m_kRecords = new List<UIRecordAbstract>();
    private int m_nVersion = -1;
    private int m_nCenterIndex = -1;
    public int m_nTeamID1 { get; private set; }
    public int m_nTeamID2 { get; private set; }
    public int m_nRound { get; private set; }
    void Awake()
    {
        // The template is turned on while cloning and hidden again afterwards, and each clone is
        // hidden until Fill uses it.
        m_kItem.SetActive(true);
        for (int i = 0; i < maxrecord; ++i)
        {
            GameObject go = NGUITools.AddChild(m_kGrid, m_kItem);
            UIRecordAbstract record = go.GetComponentInChildren<UIRecordAbstract>();
            // A clone without a record component is not pooled and stays hidden.
            if (record != null)
            {
                m_kRecords.Add(record);
                UIEventListener.Get(record.m_kBtnWatch).onClick += OnRecordClick;
            }
            go.SetActive(false);
        }
        m_kItem.SetActive(false);
    }

    void Start()
    {
        m_kPrompt.SetActive(true);
    }

    void Update()
    {
        if (m_nVersion != GetDataVersion())
        {
            m_nVersion = GetDataVersion();
            Refresh();
        }

        if (!m_kGrid.GetComponent<UIGrid>().repositionNow)
        {
            // Row at the centre is floor(parent y / cell height) + 1, e.g. y 250 with cell height
            // 100 gives 3; records are told only when this changes.
            int nCenterIndex = Mathf.FloorToInt(m_kGrid.transform.parent.transform.localPosition.y / m_kGrid.GetComponent<UIGrid>().cellHeight) + 1;
            if (m_nCenterIndex != nCenterIndex)
            {
                m_nCenterIndex = nCenterIndex;
                foreach (UIRecordAbstract rb in m_kRecords)
                {
                    // Rows whose team id is -1 are skipped.
                    if (rb.m_nTeamid != -1)
                    {
                        rb.SetCenter(m_nCenterIndex);
                    }
                }
            }
        }
    }

    void Refresh()
    {
        Fill(m_nRound, m_nTeamID1, m_nTeamID2);
    }

    void OnRecordClick(GameObject go)
    {
        foreach (UIRecordAbstract kRecord in m_kRecords)
        {
            if (kRecord.m_kBtnWatch == go)
            {
                StartCoroutine(GetBattleData(kRecord.m_kRecord.battleid));
                break;
            }
        }
    }

    int GetDataVersion()
    {
        return Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.Records);
    }

    public void Fill(int round, int teamid1, int teamid2)
    {
        m_nRound = round;
        m_nTeamID1 = teamid1;
        m_nTeamID2 = teamid2;
        List<SYSTeamBattleSystem.RecordAbstract> records = Singleton<SYSTeamBattleSystem>.Instance().GetRecord(m_nRound, m_nTeamID1, m_nTeamID2);
        // A null list leaves the rows and the prompt unchanged.
        if (records != null)
        {
            int i = 0;
            for (; i < m_kRecords.Count && i < records.Count; ++i)
            {
                m_kRecords[i].Fill(records[i]);
                m_kRecords[i].SetIndex(i);
                m_kRecords[i].transform.parent.gameObject.SetActive(true);
            }
            for (; i < m_kRecords.Count; ++i)
            {
                m_kRecords[i].transform.parent.gameObject.SetActive(false);
            }
            m_kGrid.GetComponent<UIGrid>().repositionNow = true;
            // The prompt is shown from Start until the first non-null list arrives.
            m_kPrompt.SetActive(false);
        }
    }

    private IEnumerator GetBattleData(string battleid)
    {
        float nTime = Time.time;

        WWWForm form = new WWWForm();
        // The form carries the method name and the battle id, posted to the battle record URL.
        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Method), CSVUtility.GetPhpMethodName(EUrlMethodType.EUMT_GETBRECORD));
        form.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Battleid), battleid);
        WWW www = new WWW(Singleton<SdkInterface>.Instance().Data.BattleRecordUrl, form);
        yield return www;
        while (!www.isDone)
        {
            if (Time.time - nTime > 1.0f)
            {
                yield break;
            }
            else
                yield return new WaitForEndOfFrame();
        }
        MemoryStream kSteam = new MemoryStream(www.bytes);
        // The body is read as protobuf BattleData; anything that does not cast ends the routine
        // without a replay.
        sanguoprotocol.BattleData battledata = NetReciever.m_kSerializer.Deserialize(kSteam, null, typeof(sanguoprotocol.BattleData)) as sanguoprotocol.BattleData;
        if (battledata == null)
        {
            yield break;
        }

        Singleton<SYSBattleSystem>.Instance().WatchRecord(battledata);
    }
}
