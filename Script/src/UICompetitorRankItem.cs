/*
 * Shows one leaderboard row. SetData writes the rank, name and points, wraps all three in NGUI
 * colour tags (gold when the name equals the current player's name, white otherwise) and then
 * activates the row, so rows stay hidden until they are filled.
 */
using UnityEngine;

public class UICompetitorRankItem : MonoBehaviour 
{
    public UILabel m_kLabName;
    public UILabel m_kLabIndex;
    public UILabel m_kLabPoint;

    void Start() 
    {

    }

    public void SetData(int iIndex,string strName,string strPoint)
    {
        m_kLabIndex.text = iIndex.ToString();
        m_kLabName.text  = strName;
        m_kLabPoint.text = strPoint;

        // Matching compares exact name strings, so any other entry with the same name is
        // highlighted too.
        if (strName == PlayerData.Instance().GetPlayerName())
        {
            m_kLabName.text  = "[fed655]" + m_kLabName.text + "[-]";
            m_kLabPoint.text = "[fed655]" + m_kLabPoint.text + "[-]";
            m_kLabIndex.text = "[fed655]" + m_kLabIndex.text + "[-]";
        }
        else
        {
            m_kLabName.text  = "[ffffff]" + m_kLabName.text + "[-]";
            m_kLabPoint.text = "[ffffff]" + m_kLabPoint.text + "[-]";
            m_kLabIndex.text = "[ffffff]" + m_kLabIndex.text + "[-]";
        }

        ShowItem();
    }

    private void ShowItem()
    {
        gameObject.SetActive(true);
    }
}
