/*
 * Plays the battle scene's sounds: a timed opening sequence, per-warrior skill and death voices,
 * weather sounds and the victory music. _init builds the resource paths from the player's avatar
 * and the selected level. Start calls _init before stopping the scene music, so Play must come
 * after Start for the paths to be set. Play runs the opening as a coroutine that ends by looping
 * the battle music and releasing the clips used only in the opening.
 */
using UnityEngine;
using System.Collections;

public class BattlefieldAudioLogic : MonoBehaviour
{
    string m_strEcrWord;
    string m_strEcrBG;
    string m_strEcrCheer;
    string m_strBattleBG;
    string m_strBattleVictory;

	// Use this for initialization
	void Start ()
    {
        _init();
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
    }

    void _init()
    {
        // Random.Range with int arguments excludes the upper bound, so the suffix is 1 to 4.
        m_strEcrWord = "battlefield/encourage/char" + PlayerData.Instance().GetCharAvatarID() + "e" + Random.Range(1,5);
        m_strEcrBG = "battlefield/encourage/eMusic";//only use for audio release
        m_strEcrCheer = "battlefield/encourage/cheer1";

        // Alternates between two tracks by level parity. Level 7 gives 7 % 2 + 1 = 2, so btm2.
        // Mathf.Max raises the 0 that a negative odd level would give to 1.
        int nLevelAudio = Mathf.Max((Singleton<GameGlobalData>.Instance().GetSelectedLevel() % 2) + 1, 1);
        m_strBattleBG = "battlefield/bgm/btm" + nLevelAudio;//only use for audio release
        m_strBattleVictory = "battlefield/victory";
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    IEnumerator _playAudio()
    {
        // The battle track is loaded up front so it can play at the end. The cues are then spaced
        // 0.8, 2.5, 1.5 and 1.5 seconds apart, so the loop starts about 6.3 seconds after Play.
        AudioPlayer.Instance().Load(m_strBattleBG);

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_SCENE_BGM, m_strEcrBG, false, 0.5f);
        yield return new WaitForSeconds(0.8f);
        AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_Encourage, m_strEcrWord, false, 0.8f, "battlefield/encourage/char" + PlayerData.Instance().GetCharAvatarID() + "e0");
        yield return new WaitForSeconds(2.5f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_SPEECH, m_strEcrCheer, false, 1.0f);
        yield return new WaitForSeconds(1.5f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_NPC, "battlefield/battlestart", false, 1.0f);
        yield return new WaitForSeconds(1.5f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_SCENE_BGM, m_strBattleBG, true, 1.0f);

        // These Release calls run only when the sequence reaches its end; stopping the coroutine
        // earlier skips them.
        AudioPlayer.Instance().Release(m_strEcrBG);
        AudioPlayer.Instance().Release(m_strEcrWord);
        AudioPlayer.Instance().Release(m_strEcrCheer);
    }

    public void Play()
    {
        StartCoroutine(_playAudio());
    }

    public void PlaySkill(int nWarriorGID)
    {
        // An unknown global ID plays nothing.
        Warrior kWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(nWarriorGID);
        if (kWarrior != null)
        {
            string strAudio = CSVUtility.GetWarriorSkillCastVoice(kWarrior.GetCSVID());
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_BattleSkill, strAudio, false, 1.0f);
        }
    }

    public void PlayWeather(int nType)
    {
        CSVWeatherAudio.Item item = CSVWeatherAudio.Instance().GetItem(nType);
        if( item != null )
		{
			AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_Weather, item.strAudio, false, 1.0f);
        }
    }

    public void StopWeather()
    {
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Weather);
    }

    /// <summary>
    /// 播放部队死亡音效
    /// </summary>
    /// <param name="nWarriorGID"></param>
    public void PlayDeath(int nWarriorGID)
    {
        Warrior kWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(nWarriorGID);
        if (kWarrior != null)
        {
            string strAudio = CSVUtility.GetWarriorDeathVoice(kWarrior.GetCSVID());
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_BattleDeath, strAudio, false, 1.0f);
        }
    }

    /// <summary>
    /// 播放战斗胜利音效
    /// </summary>
    public void PlayVictory()
    {
        // Victory plays on the UI music channel, so the scene music is stopped first to keep the
        // two from overlapping.
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_BGM, m_strBattleVictory, false, 1.0f);
    }
}
