/*
 * Puts a texture fetched from a URL onto this object's UITexture, keeping each fetched Texture2D
 * in a static URL-keyed dictionary that outlives scene changes. Setting url either fills from that
 * cache at once or downloads first; FillTexture makes the material on first use, caches the
 * texture and clears loading, which finish reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GetWebImage : MonoBehaviour
{
    // 贴图列表, 特意搞个static的类型，这样就能切场景都可以用, 千万要小心!
    static Dictionary<string, Texture2D> mCacheTexture = new Dictionary<string,Texture2D>();

    Material material;
	bool loading = false, init = false;
	
	string _url;
	public string url
	{
		get
		{
			return _url;
		}
		set
		{
			init = true;
			if (_url != value)
			{
				_url = value;
				if (material != null)
				{
					material.mainTexture = null;
					
					UITexture t = gameObject.GetComponent<UITexture>();
					if (t != null)
						t.enabled = false;
				}

				// 已在本地cache
				if (mCacheTexture.ContainsKey (_url))
				{
					FillTexture (mCacheTexture[_url]);
				}
				else
				{
					loading = true;
					Game.Instance().StartCoroutine(_download());
				}
			}
		}
	}

	public bool finish
	{
		get{
			// 判断finish
			if (init && _url != string.Empty && !loading)			{
				return true;
			}
			return false;
		}
	}

    IEnumerator _download()
    {
        WWW www = new WWW(_url);
        yield return www;

		// The coroutine runs on Game's instance, so it can outlive this component; it stops if the
		// component was destroyed, if url changed in the meantime, or on a download error.
		if (this == null || www.url != _url || (www.error != null && www.error.Length > 0))
            yield break;

		FillTexture (www.texture);
    }

	void FillTexture (Texture2D t2d)
	{		
		if (material == null)
			material = new UnityEngine.Material(Shader.Find("Unlit/Transparent Colored"));;
		material.mainTexture = t2d;

		UITexture t = gameObject.GetComponent<UITexture>();
		if (t == null)
			t = gameObject.AddComponent<UITexture>();
		
		t.enabled = true;
		t.material = material;
		t.MarkAsChanged();
		
		if (!mCacheTexture.ContainsKey (_url))
			mCacheTexture.Add (_url, t2d);
		
		loading = false;
	}
}
