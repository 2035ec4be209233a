/*
 * Loads asset bundles from the streaming assets folder through WWW and keeps one request per full
 * URL in a static dictionary. GetBundle builds the URL, starts a download coroutine when the URL
 * is not cached yet, and returns the cached request, which may still be in progress. The on-screen
 * button drives this path, and the label shows the bundle name once a finished download has a
 * bundle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ABManager : MonoBehaviour {
	private static ABManager s_Instance  =null;
	private bool isBundleLoaded =false;
	
	public static ABManager instance
	{
		get
		{
			// The instance getter first looks for an existing component in the scene and only
			// creates a new GameObject when none is found; OnApplicationQuit sets the cached
			// instance back to null.
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(ABManager)) as ABManager;
				
				if(s_Instance == null)
				{
					GameObject newObj = new GameObject("ABManager");
					s_Instance = newObj.AddComponent(typeof(ABManager)) as ABManager;
				}
			}
			return s_Instance;
		}
	}
	

	
	private string AssetbundleBaseURL = string.Empty;
	
	/// <summary>
	/// Because the dictionary is static, every instance shares it. Keys are full URLs, so the same
	/// name always maps to one request.
	/// </summary>
	static Dictionary<string, WWW> wwws = new Dictionary<string, WWW>();
	
	
	void OnApplicationQuit()
	{
		foreach(WWW www in wwws.Values)
		{
			// Only requests whose URL ends in one of these two suffixes are unloaded, and passing
			// true also unloads objects created from them.
			if(www.url.EndsWith(".assetbundle") || www.url.EndsWith(".unity3d"))
			{
				www.assetBundle.Unload(true);
			}
		}
		wwws.Clear();
		s_Instance = null;
	}
	
	void Start () {
		// The base path ends with a slash because GetBundle appends the file name directly.
		AssetbundleBaseURL = string.Format("{0}/", Application.streamingAssetsPath);
		DontDestroyOnLoad(this);
	}
	
	
	public WWW GetBundle(string _name)
	{
		string bundlesName = string.Empty;
		bundlesName = string.Format("{0}{1}", AssetbundleBaseURL, _name + ".assetbunddle");
		if(!wwws.ContainsKey(bundlesName))
		{
			// StartCoroutine runs FinishDownload right away up to its first yield, so the request
			// is already in the dictionary when the next line reads it.
			DownloadAssetbundle(bundlesName);
		}
		return wwws[bundlesName];
	}
	
	public void DownloadAssetbundle(string _url)
	{
		StartCoroutine(FinishDownload(_url));
	}
	
	public IEnumerator FinishDownload(string _url)
	{
		string bundleName = _url;
	
		if(!wwws.ContainsKey(bundleName))
		{
			wwws.Add(bundleName, new WWW(bundleName));
			Debug.LogError(bundleName);
		}
		yield return wwws[bundleName];
		// This is reached only after the yielded request has finished.
		isBundleLoaded = true;
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2, 100, 100), "LoadBundle"))
		{
			GetBundle("IntroAndroid");
		}
		
		if(isBundleLoaded)
		{
			WWW bundleWww = GetBundle("IntroAndroid");
			if(bundleWww.isDone && bundleWww.assetBundle != null)
			{
				GUI.Label(new Rect(Screen.width/2, Screen.height/4, 100, 100),bundleWww.assetBundle.name);
			}
		}
	}
}
