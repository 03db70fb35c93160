/*
 * Three coroutines load every SpriteAtlas in an AssetBundle and pass the array to a callback. The
 * bundle comes from a file under StreamingAssets/AssetBundles, through the download cache for that
 * same path, or from a caller-given URL. On failure they only print, so the callback is not
 * invoked and a caller waiting on it gets nothing.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.U2D;

public class LoadAssetBundle : MonoBehaviour
{
    public LoadAssetBundle()
    {
        
    }

    /// <summary>
    /// 抓取局部圖片資源
    /// </summary>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator LoadLocalAssetBundles(System.Action<SpriteAtlas[]> callback, string _AssetName)
    {
        string path = Path.Combine(Application.streamingAssetsPath, "AssetBundles/" + _AssetName);
        print("路徑:" + path);
        AssetBundle bundle = AssetBundle.LoadFromFile(path);
        // LoadFromFile is synchronous; this yield only defers the rest by one frame.
        yield return null;

        if (bundle == null)
        {
            print("找不到資源");
        }
        else
        {
            // 找到圖片資源
            print("找到資源：" + _AssetName);
            SpriteAtlas[] Image_Arr = bundle.LoadAllAssets<SpriteAtlas>();
            callback(Image_Arr);
            // Unloading with false frees the bundle but keeps the atlases already loaded, so the
            // array handed to the callback stays usable.
            bundle.Unload(false);
        }
    }

    /// <summary>
    /// 抓取網路上的圖片資源
    /// </summary>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator LoadAssetBundles(System.Action<SpriteAtlas[]> callback , string _AssetName)
    {
        string path = Path.Combine(Application.streamingAssetsPath, "AssetBundles/" + _AssetName);
        print("路徑:" + path);
        // With version 0, a cached copy for this URL is reused instead of fetched again.
        WWW bundle = WWW.LoadFromCacheOrDownload(path, 0);
        yield return bundle;

        //檢查 bundle.error
        if (!string.IsNullOrEmpty(bundle.error))
        {
            print("找不到資源");
        }
        else
        {
            // 找到圖片資源
            print("找到資源：" + _AssetName);
            SpriteAtlas[] Image_Arr = bundle.assetBundle.LoadAllAssets<SpriteAtlas>();
            callback(Image_Arr);
            bundle.assetBundle.Unload(false);
        }
        // Runs on both paths to release the request.
        bundle.Dispose();
    }

    public IEnumerator LoadWebAssetBundles(System.Action<SpriteAtlas[]> callback, string _Path)
    {
        print("路徑:" + _Path);
        WWW bundle = WWW.LoadFromCacheOrDownload(_Path, 0);
        yield return bundle;

        //檢查 bundle.error
        if (!string.IsNullOrEmpty(bundle.error))
        {
            print("找不到資源");
        }
        else
        {
            // 找到圖片資源
            print("找到資源：" + _Path);
            SpriteAtlas[] Image_Arr = bundle.assetBundle.LoadAllAssets<SpriteAtlas>();
            callback(Image_Arr);
            bundle.assetBundle.Unload(false);
        }
        bundle.Dispose();
    }

}
