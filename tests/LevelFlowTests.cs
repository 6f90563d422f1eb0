/*
 * Follows a level from map to end: buttons opened by saved progress, the car's drive into Loading,
 * the Loading screen's ads and next level, the character pick into Man1, and the exits through
 * Loading or to Home. Each test sends the messages that Unity's clicks and animation events would
 * send, and steps frames with Play.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : SceneTest {
	static Transform Icon(GameObject button) => button.transform.GetChild(0);
	static string Shown(GameObject button) => Icon(button).GetComponent<SpriteRenderer>().sprite.name;

	[Fact]
	public void LevelMapOpensLevelsUpToTheSavedOneAndSendsTheCar(){
		GameObject one = Scenes.LevelButton(1, 2), two = Scenes.LevelButton(2, 1);
		XeMove car = Scenes.Car(3);
		Engine.Step(0.25f);
		one.SendMessage("SetProperties");
		two.SendMessage("SetProperties");
		Assert.True(Shown(one) == "open" && one.collider2D.enabled && Shown(two) == "locked" && !two.collider2D.enabled);
		Play(1.25f);
		Assert.Equal(1, one.GetComponent<Animator>().GetInteger("state"));
		one.SendMessage("OnMouseEnter");
		Assert.Equal(1.2f, Icon(one).localScale.x);
		one.SendMessage("OnMouseExit");
		Assert.Equal(1f, Icon(one).localScale.x);
		// Level 1 was built with moc 2, so its click should save Scene 1 and aim the car at
		// milestone 2.
		one.SendMessage("OnMouseUpAsButton");
		Assert.True(PlayerPrefs.GetInt("Scene") == 1 && car.finish == 2);
	}

	[Fact]
	public void CarDrivesToItsMilestoneThenLoadsTheLoadingScreen(){
		XeMove car = Scenes.Car(3);
		car.finish = 2;
		car.Move();
		// The car starts at the origin and milestone 2 is at (4, 2, 0); one second of two gives
		// share 0.5, so x is 2 and no level has loaded yet.
		Play(1f);
		Assert.True(car.transform.position.x == 2 && Application.loadedLevelName != "Loading");
		Play(1f);
		Assert.Equal(car.moc[2].position, car.transform.position);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingShowsAnAdAndLoadsTheChosenLevel(){
		MyAdsManager.ShowBanner();
		GameObject loading = new GameObject("Loading");
		loading.AddComponent<Loading>();
		Assert.False(MyAdsManager.bannerShown);
		loading.SendMessage("ShowAd");
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		PlayerPrefs.SetInt("Scene", 3);
		loading.SendMessage("NextScene");
		Assert.True(Application.loadedLevelName == "Man3" && MyAdsManager.bannerShown);
	}

	[Fact]
	public void CharacterPickSwapsThenFeedsTheChosenOne(){
		// Picking the middle character loads Man1 before any frame is stepped.
		Scenes.Characters()[0].gameObject.SendMessage("OnMouseUpAsButton");
		Assert.True(PlayerPrefs.GetInt("IndexChar", -1) == 0 && Application.loadedLevelName == "Man1");
		MoveDCH[] c = Scenes.Characters();
		// That load destroyed the first set, so a new one is built; clearing the name shows when
		// Man1 loads again.
		Application.loadedLevelName = "";
		Engine.Step(0.25f);
		c[2].gameObject.SendMessage("OnMouseUpAsButton");
		// Picking the right one rotates all three: it ends in the middle, the middle one on the
		// left and the left one on the right, and Man1 loads only after 0.5 s.
		Play(0.5f);
		Assert.Equal("", Application.loadedLevelName);
		Play(0.5f);
		Assert.True(c[2].transform.position.x == 0 && c[1].transform.position.x == 3 && c[0].transform.position.x == -3);
		Assert.True(PlayerPrefs.GetInt("IndexChar") == 2 && Application.loadedLevelName == "Man1");

		GameObject feed = new GameObject("Feed");
		SpriteRenderer render = feed.AddComponent<SpriteRenderer>();
		UseImageControl food = feed.AddComponent<UseImageControl>();
		food.sprite = new Sprite[] { new Sprite(), new Sprite(), new Sprite() };
		// With checkFeed, the first frame is expected to show the sprite at the saved IndexChar,
		// 2.
		food.checkFeed = true;
		Engine.Step(0.25f);
		Assert.Same(food.sprite[2], render.sprite);
	}

	[Fact]
	public void LevelEndGoesThroughLoadingUntilFourAdsWereShown(){
		PlayerPrefs.SetInt("Scene", 3);
		// Ending level 3 resets Scene to 1 and goes through Loading; with four ads counted, the
		// next end loads Man1 directly.
		new GameObject("End").AddComponent<ImageControl>().gameObject.SendMessage("EndAni");
		Assert.True(PlayerPrefs.GetInt("Scene") == 1 && Application.loadedLevelName == "Loading");
		MyAdsManager.numAdsShow = 4;
		new GameObject("End").AddComponent<ImageControl>().gameObject.SendMessage("EndAni");
		Assert.Equal("Man1", Application.loadedLevelName);
	}

	[Fact]
	public void PopupShrinksAfterItsClipThenEndsTheGame(){
		GameObject g = new GameObject("Popup");
		PopupController popup = g.AddComponent<PopupController>();
		popup.source = g.AddComponent<AudioSource>();
		popup.source.clip = new AudioClip { length = 1f };
		popup.nen = new GameObject("Nen");
		popup.nen.SetActive(false);
		popup.endgame = true;
		MyAdsManager.ShowBanner();
		// The clip lasts one second; at 1.5 s the popup is still shrinking, and by 3 s it is gone
		// and endgame has led to Home.
		Play(1.5f);
		Assert.True(popup.nen.activeSelf && g.transform.localScale.x > 0);
		Play(1.5f);
		Assert.Equal(Vector3.zero, g.transform.localScale);
		Assert.False(g.activeSelf || MyAdsManager.bannerShown);
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
