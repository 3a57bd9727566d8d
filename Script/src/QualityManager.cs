/*
 * Picks and applies a graphics quality tier. The constructor reads the saved tier from
 * ConfigSystem, or estimates one from the hardware when none is saved. It then calls
 * SetQualityLevel, which sets shader keywords, the Unity quality preset, the target frame rate and
 * the player cap, and saves the tier back. On each level scene change, OnSceneChange sets fog and
 * the water mode for the tier. When frame sampling is on, it also averages the frames Update
 * counted since the previous change and may step the tier down.
 */
using UnityEngine;
using System;

internal class QualityManager :Singleton<QualityManager>
{
    public QualityLevel CurrentQualityLevel;
    private int m_frameCount = 0;
    private float m_enterTime = 0.0f;
    private bool _needToApproxQualityLevel = false;
    /// <summary>
    /// When the average frames per second on a scene change falls below this value, the tier drops
    /// by one.
    /// </summary>
    public int AcceptableFramerate = 15;
    public int MaxActivePlayer = 15;
    /// <summary>
    /// The first handled scene change only starts timing, because there is no earlier interval to
    /// average.
    /// </summary>
    private bool m_firstScene = true;
    public QualityManager()
	{
	    QualityLevel quality = (QualityLevel)Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Effect_Quality, 0);
        // A stored 0 is treated the same as no stored value, since GetInt returns the default 0
        // for a missing key; only in that case is the hardware checked.
        if (quality != 0)
        {
            _needToApproxQualityLevel = false;
        }
        else
        {
            int vram = SystemInfo.graphicsMemorySize;
            int pcpuc = SystemInfo.processorCount;
            int sysmem = SystemInfo.systemMemorySize;
            // High needs all three: at least 6 cores, 512 MB of video memory and 2048 MB of system
            // memory. A 4-core device with 4096 MB still gets Medium.
            if (pcpuc >= 6 && vram >= 512 && sysmem >= 2048)
            {
                quality = QualityLevel.High;
            }
            else
            {
                quality = QualityLevel.Medium;
            }
        }
        Debug.Log("Screen Width: " + Screen.width 
            + " Screen Height: " + Screen.height
            + " Fillrate: " + SystemInfo.graphicsPixelFillrate
            + " Shader Level: " + SystemInfo.graphicsShaderLevel
            + " Memory Size: " + SystemInfo.graphicsMemorySize
            + " Processor Count: " + SystemInfo.processorCount
            + " Quality: " + (int)quality
            );
        SetQualityLevel(quality);
        MessageHelper.AddListener<ELevel>(MessageName.MN_SceneChanged, OnSceneChange);
	}

    public void Update()
    {
        if (_needToApproxQualityLevel)
        {
            m_frameCount++;
        }
    }

    public QualityLevel GetQualityLevel()
    {
        return CurrentQualityLevel;
    }

    public void SetQualityLevel(QualityLevel quality)
    {
        // Returns early when the tier is unchanged, so nothing is reapplied or saved. The field
        // starts at the enum's zero value.
        if (quality == CurrentQualityLevel)
            return;

        this.CurrentQualityLevel = quality;

        switch (CurrentQualityLevel)
        {
            case QualityLevel.Low:
                Shader.EnableKeyword("LOW_QUALITY");
                Shader.DisableKeyword("MID_QUALITY");
                Shader.DisableKeyword("HIGH_QUALITY");
                break;
            case QualityLevel.Medium:
                Shader.DisableKeyword("LOW_QUALITY");
                Shader.EnableKeyword("MID_QUALITY");
                Shader.DisableKeyword("HIGH_QUALITY");
                break;
            // High turns on both MID_QUALITY and HIGH_QUALITY, so shader paths keyed on
            // MID_QUALITY stay active at High.
            case QualityLevel.High:
                Shader.DisableKeyword("LOW_QUALITY");
                Shader.EnableKeyword("MID_QUALITY");
                Shader.EnableKeyword("HIGH_QUALITY");
                break;
            default:
                {
                    Debug.LogError("Current quality level is not supported!");
                    Shader.EnableKeyword("LOW_QUALITY");
                    Shader.DisableKeyword("MID_QUALITY");
                    Shader.DisableKeyword("HIGH_QUALITY");
                }
                break;
        }

        // The preset index is the tier's value minus one. It is applied only below High and only
        // when that index exists in QualitySettings.names; the true argument tells Unity to apply
        // expensive changes as well.
        if (quality != QualityLevel.High)
        {
            if (CurrentQualityLevel >= QualityLevel.Low && CurrentQualityLevel <= QualityLevel.High && (int)CurrentQualityLevel - 1 < QualitySettings.names.Length) {
                QualitySettings.SetQualityLevel((int)CurrentQualityLevel - 1, true);
            }
        }

        switch (quality)
        {
            case QualityLevel.Low:
            case QualityLevel.Medium:
                // I'm going to simply set it to 30 for now
                Application.targetFrameRate = 30;
                MaxActivePlayer = 15;
                break;
            case QualityLevel.High:
                Application.targetFrameRate = 48;
                MaxActivePlayer = 30;
                break;
        }

        // The tier is saved through ConfigSystem so the next constructor run starts from it
        // instead of the hardware check.
        Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Effect_Quality, (int)CurrentQualityLevel);
    }

    public void IncreaseQualityLevel(bool applyExpensiveChanges = true)
    {
        QualityLevel newQualityLevel = GetQualityLevel();
        if (newQualityLevel < QualityLevel.High)
        {
            SetQualityLevel(newQualityLevel + 1);
        }
    }

    public void DecreaseQualityLevel(bool applyExpensiveChanges = true)
    {
        QualityLevel newQualityLevel = GetQualityLevel();
        if (newQualityLevel > QualityLevel.Low)
        {
            SetQualityLevel(newQualityLevel - 1);
        }
    }

    void ApproxQualityLevel()
    {
        // The average rate is the frames counted by Update divided by the seconds since the last
        // scene change. For example, 300 frames over 30 s gives 10, which is below 15, so the tier
        // drops one step.
        float fras = m_frameCount / (Time.time - m_enterTime);
        if (fras < AcceptableFramerate)
        {
            DecreaseQualityLevel();
        }
        Debug.Log("Average Framerate: " + fras);
        Debug.Log("Frame Count: " + m_frameCount);
    }

    void OnSceneChange(ELevel eLevel)
    {
        // Only scenes from LVL_Level up to, but not including, LVL_Max are handled; other scenes
        // leave fog, water and sampling untouched.
        if (eLevel < ELevel.LVL_Level || eLevel >= ELevel.LVL_Max)
        {
            return;
        }
        switch (CurrentQualityLevel)
        {
            case QualityLevel.Low:
            case QualityLevel.Medium:
                RenderSettings.fog = false;
                break;
            case QualityLevel.High:
                RenderSettings.fog = true;
                break;
        }
        if (eLevel == ELevel.LVL_Guild_Battle)
        {
            RenderSettings.fog = true;
        }

        //调整反射相机分辨率
        Water[] waters = UnityEngine.Object.FindObjectsOfType(typeof(Water)) as Water[];

        // Every Water object found in the scene gets a mode matching the tier: Simple for Low,
        // Reflective for Medium and Refractive for High.
        foreach (Water w in waters)
        {
            switch (CurrentQualityLevel)
            {
                case QualityLevel.Low:
                    w.m_WaterMode = Water.WaterMode.Simple;
                    break;
                case QualityLevel.Medium:
                    w.m_WaterMode = Water.WaterMode.Reflective;
                    break;
                case QualityLevel.High:
                    w.m_WaterMode = Water.WaterMode.Refractive;
                    break;
            }
        }

        if (m_firstScene)
        {
            m_firstScene = false;
            return;
        }

        if (_needToApproxQualityLevel)
        {
            ApproxQualityLevel();
        }
        // The counters restart at every handled scene change after the first, so each sample
        // covers one scene.
        m_frameCount = 0;
        m_enterTime = Time.time;
    }

    /// <summary>
    /// Only High changes the target: shrink drops it to 30, and otherwise it returns to High's 48.
    /// </summary>
    public void AdjustTargetFrameRate(bool shrink)
    {
        if (CurrentQualityLevel == QualityLevel.High)
        {
            if (shrink)
            {
                Application.targetFrameRate = 30;
            }
            else
            {
                Application.targetFrameRate = 48;
            }
        }
    }
}
