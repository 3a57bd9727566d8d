/*
 * Applies this component's fog values to the global RenderSettings while enabled, and puts back
 * the earlier settings when disabled. The saved values are static and shared by every instance.
 * They are captured only while no save is held, and each restore clears that mark, so the next
 * enable captures afresh.
 */
using UnityEngine;


public class CP_Fog : MonoBehaviour
{
	public bool fog;

	public Color fogColor;

	public FogMode fogMode;

	public float fogDensity;

	public float fogEndDistance;
	public float fogStartDistance;

	public bool updateValue;

	private static bool _originalRenderSettingFog;
	private static Color _originalRenderSettingFogColor;
	private static FogMode _originalRenderSettingFogMode;
	private static float _originalRenderSettingFogDensity;
	private static float _originalRenderSettingFogEndDistance;
	private static float _originalRenderSettingFogStartDistance;
	/// <summary>
	/// With two instances enabled, disabling one restores the saved settings, and the next enable
	/// re-saves whatever is current then.
	/// </summary>
	private static bool _hasSavedOrignalRenderSetting;

	void Awake()
	{
		// OnEnable repeats this check, so the save happens in whichever runs first; Awake precedes
		// OnEnable on an active object.
		if (!_hasSavedOrignalRenderSetting)
		{
			this._SaveOriginalRenderSettings();
			_hasSavedOrignalRenderSetting = true;
		}
	}

	void OnEnable()
	{
		if (!_hasSavedOrignalRenderSetting)
		{
			this._SaveOriginalRenderSettings();
			_hasSavedOrignalRenderSetting = true;
		}
		this._UseFog();
	}

	void OnDisable()
	{
		this._Restore();
	}

	void _SaveOriginalRenderSettings()
	{
		_originalRenderSettingFog = RenderSettings.fog;
		_originalRenderSettingFogColor = RenderSettings.fogColor;
		_originalRenderSettingFogMode = RenderSettings.fogMode;
		_originalRenderSettingFogDensity = RenderSettings.fogDensity;
		_originalRenderSettingFogEndDistance = RenderSettings.fogEndDistance;
		_originalRenderSettingFogStartDistance = RenderSettings.fogStartDistance;
	}

	void _Restore()
	{
		RenderSettings.fog = _originalRenderSettingFog;
		RenderSettings.fogColor = _originalRenderSettingFogColor;
		RenderSettings.fogMode = _originalRenderSettingFogMode;
		RenderSettings.fogDensity = _originalRenderSettingFogDensity;
		RenderSettings.fogEndDistance = _originalRenderSettingFogEndDistance;
		RenderSettings.fogStartDistance = _originalRenderSettingFogStartDistance;
		_hasSavedOrignalRenderSetting = false;
	}

	void _UseFog()
	{
		RenderSettings.fog = this.fog;
		RenderSettings.fogColor = this.fogColor;
		RenderSettings.fogMode = this.fogMode;
		RenderSettings.fogDensity = this.fogDensity;
		RenderSettings.fogEndDistance = this.fogEndDistance;
		RenderSettings.fogStartDistance = this.fogStartDistance;
	}
}
