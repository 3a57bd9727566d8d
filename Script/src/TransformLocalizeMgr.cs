using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Transform data. <see cref="TransformLocalizeMgr"/>
/// </summary>
[Serializable]
public class TransformData {
    /// <summary>
    /// Only enabled entries are used at runtime. A disabled entry falls back to the default
    /// language entry.
    /// </summary>
    public bool isEnabled;                          // if this language transform enabled
    /// <summary>
    /// Must match one of TransformLocalizeMgr.SUPPORT_LANGUAGES exactly, since lookup compares
    /// strings.
    /// </summary>
    public string language;                         // culture name

                                                    // transform value(only position, rotation, scale avaliable)
    public Vector3 position;
    /// <summary>
    /// Euler angles in degrees, applied as localEulerAngles.
    /// </summary>
    public Vector3 rotation;
    public Vector3 scale;
}

/// <summary>
/// Runs in edit mode so Start can fill in the per-language entries while authoring.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("I18n/TransformLocalizeMgr")]
public class TransformLocalizeMgr : MonoBehaviour {
    /// <summary>
    /// Must equal SUPPORT_LANGUAGES.Length. It bounds the SDK language index before that array is
    /// indexed.
    /// </summary>
    public const int SUPPORT_LANGUAGE_COUNT = 7;

    private const char _CONFIG_LANGUAGE_SEPARATOR = '|';        // Separator between languages
    private const char _CONFIG_VALUE_SEPARATOR = ',';           // Separator between values(position, etc)
    /// <summary>
    /// Index 0 both picks the default language name and is read as the fallback entry of
    /// mTransformDataList, so that list must be non-empty at runtime.
    /// </summary>
    private const int _DEFAULT_LANGUAGE_INDEX = 0;              // Default language index by SdkDefinitions::RegionLanguage

    // Languages define, SDK must have the same definitions
    public static string[] SUPPORT_LANGUAGES = new string[]{
        "Simple Chinese",                           // idx 0
        "Traditional Chinese",
        "Japanese",
        "Korean",
        "Thailand",
        "English",
        "Vietnam"                                   // idx 6
    };

    // Datas to serialize
    public List<TransformData> mTransformDataList;

    /// <summary>
    /// The comps and dependences map. Key is component name, value is dependence component name.
    /// </summary>
    public static Dictionary<string, string> SUPPORT_COMPONENTS_AND_DEPENDENCES = new Dictionary<string, string>{
        // Key component name           // value             // dependence-> only for component valid when it exist, if dependence is not exist, this component is also unvalid
        { "UITexture",                  string.Empty         },
        { "UILabel",                    string.Empty         },
        { "UISprite",                   string.Empty         },
        { "BoxCollider",                string.Empty         }
    };

    // Related component which will be set tarnsform info
    public Component mRelatedComp;

    /// <summary>
    /// In the editor, guarantees a list exists before Start appends the language entries.
    /// </summary>
    private void Awake() {
        if(Application.isEditor && mTransformDataList == null) {
            mTransformDataList = new List<TransformData>();
        }
    }

	// Use this for initialization
    private void Start()
    {
	    // Picks the first key whose dependence is empty or present. Dictionary key order decides
	    // which component wins when several exist.
	    bool isContainsSupportComp = false;
        foreach(string compName in SUPPORT_COMPONENTS_AND_DEPENDENCES.Keys) {
            // Set the way to get transform
            mRelatedComp = gameObject.GetComponent(compName);
            if(mRelatedComp != null) {
                if(SUPPORT_COMPONENTS_AND_DEPENDENCES[compName] == string.Empty ||
                    gameObject.GetComponent(SUPPORT_COMPONENTS_AND_DEPENDENCES[compName]) != null) {
                    isContainsSupportComp = true;
                    break;
                }
            }
        }

        // Without a supported component mRelatedComp is left null, and no transform is applied.
        if(!isContainsSupportComp) {
            Debug.LogError(string.Format("[Transform Localization] The binded game object {0} has no supported component, or the component's dependence component does not exist, MUST fix it!", gameObject.name));
            return;
        }

        // Appends a fresh entry per language on every editor Start. Entries already in the list
        // are not checked, so repeated starts add duplicates.
        if(Application.isEditor) {
            // Init transform data
            foreach (string language in SUPPORT_LANGUAGES) {
                TransformData data = new TransformData();
                data.language = language;

                mTransformDataList.Add(data);
            }

            // Only the default language starts enabled, so other languages use the default layout
            // until enabled by hand.
            if(mTransformDataList.Count > 0) {
                // Only default data enabled by default
                mTransformDataList[_DEFAULT_LANGUAGE_INDEX].isEnabled = true;
            }
        }

        if(Application.isPlaying) {
            ApplyTransformInfoToTexture();
        }
	}

    /// <summary>
    /// Applies the transform info to texture.
    /// Can be called by the GameObject itself, or be called by other scripts.
    /// </summary>
    public void ApplyTransformInfoToTexture() {
        // Set by Start. Callers invoking this before Start, or on an object without a supported
        // component, hit this log.
        if(mRelatedComp == null) {
            Debug.LogError("[Transform Localization] Cannot find related component when try to set transform infos! gameObject is " + gameObject.name);
            return;
        }

        // Get SDK language
        string sdkLanguage = SUPPORT_LANGUAGES[_DEFAULT_LANGUAGE_INDEX];
        // Without an SDK instance the default language is used.
        if(Singleton<SdkInterface>.Instance() != null) {
            int sdkLanguageIdx = (int)Singleton<SdkInterface>.Instance().Data.Language;
            // The SDK enum value is used directly as an index into SUPPORT_LANGUAGES, so both
            // orders must agree. For example, 5 maps to "English".
            if(sdkLanguageIdx < 0 || sdkLanguageIdx >= SUPPORT_LANGUAGE_COUNT) {
                Debug.LogError(@"[Transform Localization] SDK language is not support, 
                    check SUPPORT_LANGUAGES and SdkDefinitions::RegionLanguage definition! Now just use default language to workaround");
            } else {
                sdkLanguage = SUPPORT_LANGUAGES[sdkLanguageIdx];
            }
        }

        // Apply transform infos to texture
        TransformData targetTransform = mTransformDataList[_DEFAULT_LANGUAGE_INDEX];
        bool isSettingExist = false;
        // The first entry matching by name decides. A disabled match does not keep searching later
        // duplicates.
        foreach (TransformData placeSetting in mTransformDataList) {
            if(placeSetting.language == sdkLanguage) {
                isSettingExist = true;
                if(placeSetting.isEnabled) {
                    targetTransform = placeSetting;
                } else {
                    Debug.Log(string.Format("[Transform Localization] component {0} has {1} settings, but has not been enabled, now use the simple chinese settings instead", 
                        mRelatedComp.name, sdkLanguage));
                }

                break;
            }
        }

        if(!isSettingExist) {
            Debug.Log(string.Format("[Transform Localization] component {0} has no {1} settings, now use the simple chinese settings instead", 
                mRelatedComp.name, sdkLanguage));
        } 

        // Position, rotation and scale are all overwritten. A zero scale in the chosen entry hides
        // the object.
        mRelatedComp.transform.localPosition = targetTransform.position;
        mRelatedComp.transform.localEulerAngles = targetTransform.rotation;
        mRelatedComp.transform.localScale = targetTransform.scale;
    }
}
