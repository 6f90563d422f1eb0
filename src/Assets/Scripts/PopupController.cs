/*
 * After a delay equal to the clip's length, Deactive shows nen and shrinks this popup to zero
 * scale over one second. Des then deactivates it, first loading Home with the banner hidden when
 * endgame is set.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;

public class PopupController : MonoBehaviour {

	public AudioSource source;
	public GameObject nen;
	public bool endgame;
	// Use this for initialization
	void Start () {
		// source must already have a clip at Start, since its length sets the delay.
		Invoke ("Deactive", source.clip.length);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Deactive(){
		if (nen != null) {
			nen.SetActive(true);	
		}
		TweenParms temp = new TweenParms ().Prop ("localScale", Vector3.zero).Ease (EaseType.Linear);
		HOTween.To (transform, 1, temp).ApplyCallback (CallbackType.OnComplete, Des);
		

	}
	void Des(){
		if (endgame) {
			MyAdsManager.HideBanner();
			Application.LoadLevel("Home");
		}
		gameObject.SetActive (false);
	}
}
