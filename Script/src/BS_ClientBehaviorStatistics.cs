using UnityEngine;

/// <summary>
/// Reports the client's own steps (ClientBehaviorType); each report is written to the log, the
/// essential-state one with the UAB download count last set.
/// </summary>
public class BS_ClientBehaviorStatistics : Singleton<BS_ClientBehaviorStatistics>
{
    ////UAB下载每隔多少个上报一次，不能为0
    public int UabReportInterval = 10;

    private int m_nUabIndex = 0;
    private int m_nUabCount = 0;

    public void SetUABStateCount(int nIndex, int nCount)
    {
        m_nUabIndex = nIndex;
        m_nUabCount = nCount;
    }

    public void Report(ClientBehaviorType eType)
    {
        if (eType == ClientBehaviorType.EssentialState)
            Debug.Log("ClientBehavior " + eType + " " + m_nUabIndex + "/" + m_nUabCount);
        else
            Debug.Log("ClientBehavior " + eType);
    }
}
