/*
 * Hides the icons at start, then loads a remote image without the cache. Once it arrives and is
 * wider than 20 pixels, it becomes a sprite on every icon's Image and the icons are shown. Load
 * errors are swallowed, so the icons simply stay hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashIcon : MonoBehaviour {
	public string gameName;
	public GameObject[] icons;

	void Start () {
		HideIcon();
		try{
		LLOptions options = new LLOptions().setOnLoad(imageLoaded);
		options.useCache = false;
		LeanLoader.load("http://icons.example/houseicons/"+ gameName +"_crash.png", options);
		}catch{}
	}

	private void imageLoaded(Texture2D tex){
		try{
		if(tex.width > 20){
			// The pivot of 0.5, 0 puts the sprite's origin at its bottom centre.
			Sprite icon = Sprite.Create (tex, new Rect (0,0,tex.width,tex.height), new Vector2 (0.5f, 0), 1f);
			foreach(GameObject i in icons){
				i.GetComponent<Image>().sprite = icon;
			}
			ShowIcon();
		}
		}catch{}
	}

	void HideIcon(){
		foreach(GameObject i in icons){
			i.gameObject.SetActive(false);
			i.SetActive(false);
		}
	}

	void ShowIcon(){
		foreach(GameObject i in icons){
			i.gameObject.SetActive(true);
			i.SetActive(true);
		}
	}

	public void Click(){
		// A click is passed to the native side as a named event.
		AndroidCaller.NativeCall.Call("crashiconclick");
	}
}
