/*
 * Polls the logic layer's weather ID every frame and plays a weather effect only when the ID
 * changes. ID 0 means no weather. Any other ID is looked up in the battle weather table, and its
 * audio comes from the weather audio entry with the same type and level.
 */
using UnityEngine;

public class BattleWeatherManager : MonoBehaviour {

    private int m_nWeatherID;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        int nWeatherID = LogicDllInterface.GetWeatherID();
        if (nWeatherID == m_nWeatherID)
        {
            return;
        }
        if (nWeatherID == 0)//没天气
        {
            Game.Instance().GetBattlefield().WeatherMgr.Play(WeatherManager.WeatherType.None, string.Empty);
        }
        else if (nWeatherID != m_nWeatherID)
        {
            CSVBattleWeather.Item csvBattleWeather = CSVBattleWeather.Instance().GetItem(nWeatherID);
            if (csvBattleWeather != null)
            {
                string strAudio = string.Empty;
                foreach (var cell in CSVWeatherAudio.Instance().m_kItems)
                {
                    CSVWeatherAudio.Item weatherItem = cell.Value;

                    // The loop does not stop at a match, so when several entries share a type and
                    // level, the last one visited wins.
                    if (csvBattleWeather.nType == weatherItem.nType && csvBattleWeather.nLevel == weatherItem.nLevel)
                    {
                        strAudio = weatherItem.strAudio;
                    }
                }
                Game.Instance().GetBattlefield().WeatherMgr.Play((WeatherManager.WeatherType)csvBattleWeather.nType, strAudio);
            }
        }
        // Recorded even when the table has no row for the ID, so a missing row is not looked up
        // again until the ID changes. Because the field starts at 0, a first ID of 0 plays
        // nothing.
        m_nWeatherID = nWeatherID;
    }
}
