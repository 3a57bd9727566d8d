/*
 * Holds two float parameters for the resource-production activity, parsed once by InitEx and
 * returned unchanged by the getters.
 */
using System;
using sanguoprotocol;

public class SYSActivityResProduce : SYSAcivityBase
{
    private float m_fPlunderParam;
    private float m_fRateParam;
    public SYSActivityResProduce()
    {

    }

    public override bool InitEx(CSVActivity.Item rItem)
    {
        string[] addinfo = rItem.strParam1.Split('|');
        if(addinfo.Length <= 0)
        {
            return false;
        }
        // Only the first '|' segment is read; e.g. "1.5 0.2|x" gives plunder 1.5 and rate 0.2,
        // extra tokens are ignored and a missing second token leaves the rate at 0.
        addinfo = addinfo[0].Split(' ');
        for(int i = 0; i<addinfo.Length;++i)
        {
            if(i == 0)
            {
                m_fPlunderParam = Convert.ToSingle(addinfo[i]);
            } 
            else if(i == 1)
            {
                m_fRateParam = Convert.ToSingle(addinfo[i]);
            }
        }
        return true;
    }

    public override bool SetInfoEx(ActivityInfoData rItem)
    {
        return true;
    }

    public override void OnAcivityEvent(GameEvent kGameEvent)
    {
    }

    public float GetActivityPlunderParam()
    {
        return m_fPlunderParam;
    }

    public float GetActitivyRateParam()
    {
        return m_fRateParam;
    }
}
