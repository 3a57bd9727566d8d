/// <summary>
/// Lottery panel effect ids; ELPFX_None is 0, effects run 1 to 6.
/// </summary>
public enum ELotPanelFX {
	ELPFX_None = 0,
	ELPFX_Lottery = 1,
	ELPFX_EnterLuck = 2,
	ELPFX_Multi = 3,
	ELPFX_GoldPoint = 4,
	ELPFX_SilverPoint = 5,
	ELPFX_LuckButton = 6,
}
