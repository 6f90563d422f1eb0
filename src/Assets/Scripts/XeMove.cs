/*
 * Tweens the car linearly over two seconds to the milestone at index finish, then loads the
 * Loading level when the tween completes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class XeMove : MonoBehaviour {

	public Transform[] moc;
	public int finish;

	public void Move(){
		TweenParms temp = new TweenParms ().Prop ("position", moc[finish].position).Ease (EaseType.Linear);
		HOTween.To (transform, 2, temp).ApplyCallback (CallbackType.OnComplete, NextScene);
	}

	void NextScene(){
		Application.LoadLevel("Loading");
	}
}
