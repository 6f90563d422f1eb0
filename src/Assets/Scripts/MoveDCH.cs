using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;

/// <summary>
/// Character picker. Clicking the entry with index 0 picks immediately. Any other index first
/// rotates the three positions over one second: this moves to one, two moves to this, and one moves
/// to two. CallPick then stores IndexChar and loads Man1.
/// </summary>
public class MoveDCH : MonoBehaviour {

	public Transform one;
	public Transform two;
	public int index;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton(){
		if (index == 0) {
			CallPick();	
		}
		else{
			TweenParms temp = new TweenParms ().Prop ("position", one.position).Ease (EaseType.Linear);
			HOTween.To (transform, 1, temp).ApplyCallback (CallbackType.OnComplete, CallPick);
		
			// The target positions are read when each tween is created, before anything moves, so
			// each object goes to another's starting spot.
			TweenParms temp1 = new TweenParms ().Prop ("position", transform.position).Ease (EaseType.Linear);
			HOTween.To (two,1,temp1);


			TweenParms temp2 = new TweenParms ().Prop ("position", two.position).Ease (EaseType.Linear);
			HOTween.To (one,1,temp2);
		}
	}

	void CallPick(){
		PlayerPrefs.SetInt ("IndexChar", index);
		Application.LoadLevel("Man1");
	}
}
