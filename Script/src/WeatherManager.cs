/*
 * Loads paired weather effects once and shows one weather at a time. The constructor registers
 * each weather as a two-slot array holding a main-camera effect and a UI effect, both loaded
 * hidden. Play hides the current pair, records the new type and shows the new pair with the given
 * audio path. Release hides the current pair and destroys every loaded effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeatherManager
{
    public enum WeatherType
    {
        None,
        Rain,
        Wind,
        Fog,
        Snow,
    }

    /// <summary>
    /// Slot 0 holds the effect parented to the main camera and slot 1 the UI effect. Either slot
    /// may be null when no path is given or loading fails.
    /// </summary>
    private Dictionary<WeatherType, GameObject[]> _weathers;
    /// <summary>
    /// Starts as None, the enum default, so a first Play with any other type switches weather.
    /// </summary>
    private WeatherType _currentWeahter;

    public WeatherManager()
    {
        var uiCamera = GameObject.Find("UI_CAMERA_Prefab");
        if (uiCamera == null)
        {
            Debug.LogError("ui Camera is null");
        }
        _weathers = new Dictionary<WeatherType, GameObject[]>();

        // 注册weather， 由于一个天气特效有着主场景和UI场景两部分特效组成，因此要分开加载
        _AddWeatherFx(uiCamera, WeatherType.Rain, "Battlefield/UiFxRainMain_Prefab", "Battlefield/UiFxRainUi_Prefab");
        _AddWeatherFx(uiCamera, WeatherType.Wind, "Battlefield/UiFxSanfWindMain_Prefab", "Battlefield/UiFxSanfWindUi_Prefab");
        _AddWeatherFx(uiCamera, WeatherType.Fog, null, "Battlefield/UiFxPoisonFogUi_Prefab");
        _AddWeatherFx(uiCamera, WeatherType.Snow, "Battlefield/UiFxSnowMain_Prefab", "Battlefield/UiFxSnowUi_Prefab");
    }

    public void Play(WeatherType weatherType, string audioPath)
    {
        // A request for the weather already shown returns before any change, so a different
        // audioPath for the same weather is not applied.
        if (_currentWeahter == weatherType)
        {
            // 当前特效和audio播放状态正常
            return;
        }

        _SetCurrentWeatherActive(false);

        _currentWeahter = weatherType;

        _SetCurrentWeatherActive(true, audioPath);
    }

    public void Release()
    {
        _SetCurrentWeatherActive(false);
        // UI摄像机下面的销毁ResourceMgr就做了, 放到camera下面的ResourceMgr并没有做
        foreach (KeyValuePair<WeatherType, GameObject[]> kp in _weathers)
        {    
            foreach (GameObject go in kp.Value)
            {
                if (go != null)
                {
                    // 从父节点上脱离
                    go.transform.parent = null;

                    GameObject.Destroy(go);
                }
            }
        }
        // After Release, any Play that reaches the table lookup throws, since _weathers is null.
        _weathers = null;
    }


    private void _AddWeatherFx(GameObject uiCamera, WeatherType wea, string main, string ui)
    {
        //load weather fx
        GameObject mFx = null;
        if (main != null)
        {
            mFx = ResourceMgr.LoadResources(main);
            if (mFx != null)
            {
                mFx.SetActive(false);
                // Main effects are parented to the main camera so they move with it; UI effects
                // are not parented here.
                mFx.transform.parent = Camera.main.transform;
            }
        }
        GameObject uiFx = null;
        if (ui != null)
        {
            uiFx = ResourceMgr.LoadResources(ui);
            if (uiFx != null)
            {
                uiFx.SetActive(false);
            }
        }
        GameObject[] fxs = new GameObject[2] { mFx, uiFx };
        // Dictionary.Add throws if the same weather is registered twice.
        _weathers.Add(wea, fxs);

        // 确保每个天气只有一个背景音乐, 应该在子弹列压根就没有创建这个资源
        int audioCounter = 0;
        foreach (GameObject go in fxs)
        {
            if(go != null)
            {
                if(go.GetComponent<CP_WeatherAudio>() != null)
                {
                    ++audioCounter;
                }
            }
        }

        // Exactly one CP_WeatherAudio is expected across the pair. Any other count is only logged,
        // and the weather stays registered.
        if(audioCounter != 1)
        {
            Debug.LogError(string.Format("There should be only one audio component in a weather {0}, but {1}", 
                wea, audioCounter));
        }
    }

    private void _SetCurrentWeatherActive(bool active, string audioPath = null)
    {
        // None has no entry in the table, so it is skipped before the lookup.
        if (_currentWeahter == WeatherType.None)
        {
            return;
        }

        GameObject[] fxs = null;
        if (_weathers.TryGetValue(_currentWeahter, out fxs))
        {
            foreach (GameObject go in fxs)
            {
                if (go != null)
                {
                    if (active)
                    {
                        CP_WeatherAudio weatherAudio = go.GetComponent<CP_WeatherAudio>();
                        if(weatherAudio != null)
                        {
                            // The audio path is set before SetActive, so it is already in place
                            // when the object turns on. Hiding passes no path and leaves the
                            // stored path as it was.
                            weatherAudio.AudioPath = audioPath;
                        }
                        else
                        {
                            Debug.Log(string.Format("There is no CP_WeatherAudio in {0}", go.name));
                        }
                    }

                    go.SetActive(active);
                }

            }
        }
        else
        {
            Debug.LogError(string.Format("{0} is not contained in weather dictionary", _currentWeahter));
        }
    }
}
