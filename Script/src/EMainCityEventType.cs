/// <summary>
/// Main city event kinds; EMCET_None is 0, lantern events 1 to 3.
/// </summary>
internal enum EMainCityEventType {
	EMCET_None = 0,
	EMCET_Hanging_Lantern = 1,
	EMCET_Lotus_Lamp = 2,
	EMCET_Flying_Kongming_Lantern = 3,
}
