/*
 * Holds one asset, obtained either immediately from Resources or later from an
 * AssetBundleResource. On the bundle path, a coroutine waits until the bundle stops loading, then
 * takes the named or main asset. By default it then unloads the bundle while keeping the objects
 * already loaded from it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// <para>资源文件（uab）</para>
/// </summary>
public class AssetResource
{
	public AssetResource(string pathName)
	{
		this.PathName = pathName;
		this.IsLoading = false;
		// Marked as loaded even if Resources.Load found nothing, so Asset may be null.
		this.IsLoaded = true;

		this.Asset = Resources.Load(pathName);
	}

	public AssetResource(string pathName, AssetBundleResource assetBundle
        , string assetName = null, bool isReleaseUab = true)
	{
		this.PathName = pathName;
		this.IsLoading = true;
		this.IsLoaded = false;
		this.Asset = null;

		Game.Instance().StartCoroutine(_WaitForAssetBundleLoaded(assetBundle, assetName, isReleaseUab));
	}

	public string PathName { get; private set; }
	public bool IsLoading { get; private set; }
	public bool IsLoaded { get; private set; }
	public Object Asset { get; private set; }
	
	private IEnumerator _WaitForAssetBundleLoaded(AssetBundleResource assetBundle, string assetName, bool isReleaseUab)
	{
		// Wait
		while (assetBundle.IsLoading)
		{
			// Polls once per frame until the bundle's coroutine finishes.
			yield return null;
		}
		this.IsLoading = false;

		// Load the asset
		if (assetBundle.IsLoaded)
		{
		    if (assetName == null)
		    {
			    Asset = assetBundle.LoadMainAsset();
		    }
		    else
		    {
			    Asset = assetBundle.LoadAsset(assetName);
		    }
			// Set whenever the bundle loaded, even if the named asset was absent and Asset is
			// null.
			this.IsLoaded = true;
		}

        if (isReleaseUab)
        {
            // Passing false frees the bundle but keeps the asset taken from it.
            assetBundle.Unload(false);
        }
	}

	public void Unload()
	{
		Resources.UnloadAsset(Asset);
		Asset = null;
		IsLoading = false;
		IsLoaded = false;
		PathName = string.Empty;
	}
}
