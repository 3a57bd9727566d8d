/*
 * Draws a full-screen black overlay on each repaint, with alpha equal to 1 minus half the
 * intensity. Intensity 0 gives opaque black and 1 gives half-transparent. PlayAni picks one of two
 * named clips on m_kAni.
 */
using UnityEngine;

public class ScreenOverlayEx : MonoBehaviour {

	private static int shaderID = -1;

	private int screenWidth;
	private int screenHeight;

	public Animation m_kAni;

	public float intensity = 0.0f;

	private Material screenMaterial;

	private static Texture2D m_kWhiteTex;

	public void PlayAni(bool bForward)
	{
		if( bForward )
			m_kAni.Play("UI_ScreenEffect2");
		else
			m_kAni.Play("UI_ScreenEffect");
	}

	void Start()
	{
		if( m_kWhiteTex == null )
		{
			// One shared 1x1 white texture, made by the first instance, is the surface the tinted
			// material colors.
			m_kWhiteTex = new Texture2D(1,1);
			m_kWhiteTex.SetPixel(0,0,Color.white);
			m_kWhiteTex.Apply();
		}

		// Screen size is read once here, so later resolution changes are not followed.
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		screenMaterial = new Material (Shader.Find ("Particles/Alpha Blended"));

		if (shaderID == -1) {
			shaderID = Shader.PropertyToID ("_TintColor");
		}
	}

	void OnGUI()
	{				
		if(screenMaterial != null && Event.current.type.Equals(EventType.Repaint))
		{
			screenMaterial.SetColor (shaderID, new Color (0f, 0f, 0f, 1f - intensity*0.5f));
            Graphics.DrawTexture(new Rect(0, 0, screenWidth , screenHeight ), ScreenOverlayEx.m_kWhiteTex, screenMaterial);
		}
	}
}
