/*
 * Puts a texture onto an NGUI UITexture's material. It tries assets packed in Resources first,
 * then an external bundle asset located through UabManager and AssetLoader. The external path is
 * asynchronous: a coroutine started on Game polls the AssetResource each frame and assigns the
 * texture once loading ends, so a true result means either a texture was set or a load has begun.
 * On failure a fallback texture named by defaultName is taken from Resources. Each loader calls
 * CreateMaterial only when the UITexture has no material, and sets m_bLoaded whenever it assigns a
 * texture.
 */
using UnityEngine;
using System.Collections;

public class RenderUtility
{
	// card big default texture
	public const string CARD_BIG_DEFAULT = "who";
	// card small default texture
	public const string CARD_SMALL_DEFAULT = "UITexture/card_list/who";
	// activity desc default texture
	public const string ACTIVITY_DESC_DEFAULT = "UI/Activity/DescAllT_Tex"; // for uitexture
	// activity mini default texture
	public const string ACTIVITY_MINI_DEFAULT = "UI/Activity/MiniAllT_Tex"; // for uitexture
	// load faild default texture
	public const string LOADFAILD_DEFAULT = "Common/Bg/Transparent";	// for uitexture

	// material type
	public enum MATERIALTYPE
	{
		MT_UNLIT_TEXTRUE = 0,
		MT_UNLIT_TRANSPARENT,
		MT_UNLIT_TRANSPARENT_COLORED,
		MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP,
	}

	// create material
	public static Material CreateMaterial(MATERIALTYPE eType)
	{
		// The three unlit types build a new material from a built-in shader found by name. The
		// clip type copies a material asset loaded from Resources instead. Any other value yields
		// null.
		if ( eType == MATERIALTYPE.MT_UNLIT_TRANSPARENT )
			return new Material(Shader.Find("Unlit/Transparent"));
		else if ( eType == MATERIALTYPE.MT_UNLIT_TEXTRUE )
			return new Material(Shader.Find("Unlit/Texture"));
		else if ( eType == MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED )
			return new Material(Shader.Find("Unlit/Transparent Colored"));
		else if ( eType == MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP )
			return new Material(Resources.Load<Material>("Shaders/Clipping_Material_Round"));
		else
			return null;
	}

	// load Tex
	public static bool LoadUITexture(UITexture texture, string texAssetPathName, MATERIALTYPE matType = MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, string defaultName = LOADFAILD_DEFAULT)
	{
		// The internal attempt runs first, so a Resources asset at the same path is used instead
		// of a bundle asset. Null arguments are rejected here, while the other public entry point
		// does not check its texture.
		if ( null == texture || null == texAssetPathName )
			return false;

		// first, we load from internal
		if ( _LoadInternalUITexture(texture, texAssetPathName, matType) )
			return true;

		// then, we load from uab
		return _LoadExternalUITexture(texture, texAssetPathName, matType, defaultName);
	}

	// load default texture
	public static bool LoadDefaultTexture(UITexture texture, MATERIALTYPE matType, string defaultName = null)
	{
		// check
		if ( null == texture.material )
		{
			texture.material = CreateMaterial(matType);
		}

		// load default texture
		if ( null != defaultName )
		{
			Texture2D tex2D = Resources.Load(defaultName) as Texture2D;
			if (tex2D)
			{
				texture.material.mainTexture = tex2D;
				texture.m_bLoaded = true;
			}
			else
			{
				Debug.LogError( string.Format("fail to load resource defaultName({0})", defaultName) );
			}
		}

		// Returns true whether or not defaultName was given or found; only the error log shows a
		// miss.
		return true;
	}

	// load Tex from the resources packed into the client
	private static bool _LoadInternalUITexture(UITexture kTex, string strTexAsset, MATERIALTYPE eType)
	{
		// first check
		if ( null == kTex.material )
		{
			kTex.material = CreateMaterial(eType);
		}

		// try to load from internal resource first
		Texture2D tex2D = Resources.Load(strTexAsset) as Texture2D;
		// On a miss, the material created above stays on the UITexture, so the external attempt
		// reuses it.
		if (tex2D != null) 
		{
			kTex.material.mainTexture = tex2D;

			kTex.m_bLoaded = true;
			return true;
		}
		
		return false;
	}

	// load external resources
	private static bool _LoadExternalUITexture(UITexture texture, string texAssetPathName, MATERIALTYPE matType, string defaultName=null)
	{
		string texAssetFullName = Singleton<UabManager>.Instance().GetCachedUabsPath(texAssetPathName);

		// check
		if ( null == texture.material )
		{
			texture.material = CreateMaterial(matType);
		}


		AssetResource texRes = Singleton<AssetLoader>.Instance().TryLoadExternalAsset(texAssetFullName);
		// A null resource means nothing could be started, so the fallback is applied at once and
		// false is returned.
		if ( null == texRes )
		{
			// load default texture
			if ( null != defaultName )
			{
				Texture2D tex2D = Resources.Load(defaultName) as Texture2D;
				if (tex2D)
				{
					texture.material.mainTexture = tex2D;
					texture.m_bLoaded = true;
				}
				else
				{
					Debug.LogError( string.Format("fail to load resource defaultName({0})", texAssetPathName) );
				}
			}

			return false;
		}
		else
		{
			// Returns true immediately; the texture appears one or more frames later.
			Game.Instance().StartCoroutine( _LoadExternalTexture(texRes, texture, defaultName) );

			return true;
		}
	}

	// wait resource loaded
	private static IEnumerator _LoadExternalTexture(AssetResource texRes, UITexture texture, string defaultName)
	{
		// Yields one frame per check until AssetLoader reports the load is no longer in progress.
		while(texRes.IsLoading)
			yield return null;	// wait for a frame

		// check
		if ( !texRes.IsLoaded )
		{
			// load default texture
			if ( null != defaultName )
			{
				Texture2D tex = Resources.Load(defaultName) as Texture2D;
				if (tex)
				{
					texture.material.mainTexture = tex;
					texture.m_bLoaded = true;
				}
				else
				{
					Debug.LogError( string.Format("fail to load resource defaultName({0})", defaultName) );
				}
			}

			Debug.LogError( string.Format("fail to load AssetResource {0}", texRes.PathName) );
			yield break;
		}
		// An asset that is not a Texture becomes null through the as cast, yet m_bLoaded is still
		// set.
		texture.material.mainTexture = texRes.Asset as Texture;
		texture.m_bLoaded = true;
	}
}
