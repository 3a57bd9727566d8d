using UnityEngine;
using System.Text;
using sanguoprotocol;

/// <summary>
/// Defence record of the resource production: one line for each player who attacked, with the
/// resources lost, and the number of defence rewards.
/// </summary>
public class UIResProduceDefend : MonoBehaviour
{
    public UILabel m_kLabRecord;
    public UILabel m_kLabRewardCount;

    public void SetData()
    {
        EnemyAsset kEnemy = PlayerData.Instance().GetDataObject<EnemyAsset>(DataTypeIndex.DTI_Enemy);
        if (kEnemy == null || kEnemy.arrEnemyItem == null)
        {
            return;
        }
        StringBuilder kText = new StringBuilder();
        foreach (EnemyItem kItem in kEnemy.arrEnemyItem)
        {
            kText.AppendLine(kItem.strName + "  " + kItem.LostRes);
        }
        m_kLabRecord.text = kText.ToString();
        m_kLabRewardCount.text = kEnemy.defenceRewardCount.ToString();
        gameObject.SetActive(true);
    }
}
