/*
 * Two web view orientations; Portrait is 0 and the default.
 */
using UnityEngine;

public enum UniWebViewOrientation {
	Portrait,
	LandScape
}
