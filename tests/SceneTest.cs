using UnityEngine;
using Xunit;

// The engine's state is shared: the tests run one at a time, each in an empty level with nothing saved.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest(){
		PlayerPrefs.DeleteAll();
		// Kept objects survive this.
		Application.LoadLevel("Test");
		MyAdsManager.numAdsShow = 0;
	}

	protected static void Play(float seconds){
		// Rounds up to whole steps of 0.25: Play(1.1f) runs five, 1.25 seconds.
		for (float t = 0; t < seconds; t += 0.25f) Engine.Step(0.25f);
	}
}
