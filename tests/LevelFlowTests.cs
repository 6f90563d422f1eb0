using UnityEngine;
using Xunit;

public class LevelFlowTests : SceneTest {
	static Animator Anim(GameObject g) => g.GetComponent<Animator>();

	[Fact]
	public void LevelMapOpensLevelsUpToTheSavedOneAndSendsTheCar(){
		GameObject one = Scenes.LevelButton(1, 0), two = Scenes.LevelButton(2, 1);
		XeMove car = Scenes.Car(2);
		Engine.Step(0.25f);
		one.SendMessage("SetProperties");
		two.SendMessage("SetProperties");
		Assert.Equal("open", one.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(one.collider2D.enabled);
		Assert.Equal("locked", two.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(two.collider2D.enabled);
		Play(0.75f);
		Assert.Equal(0, Anim(one).GetInteger("state"));
		Play(0.5f);
		Assert.Equal(1, Anim(one).GetInteger("state"));
		Assert.Equal(0, Anim(two).GetInteger("state"));

		one.SendMessage("OnMouseEnter");
		Assert.Equal(new Vector3(1.2f, 1.2f, 1), one.transform.GetChild(0).localScale);
		one.SendMessage("OnMouseExit");
		Assert.Equal(new Vector3(1, 1, 1), one.transform.GetChild(0).localScale);
		two.GetComponent<LevelController>().level = 2;
		PlayerPrefs.SetInt("Level", 2);
		two.SendMessage("SetProperties");
		Assert.True(two.collider2D.enabled);
		two.SendMessage("OnMouseUpAsButton");
		Assert.Equal(2, PlayerPrefs.GetInt("Scene"));
		Assert.Equal(1, car.finish);
	}

	[Fact]
	public void CarDrivesToItsMilestoneThenLoadsTheLoadingScreen(){
		XeMove car = Scenes.Car(3);
		car.finish = 2;
		car.Move();
		Play(1f);
		Assert.Equal(new Vector3(2, 1, 0), car.transform.position);
		Assert.NotEqual("Loading", Application.loadedLevelName);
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
		Assert.Equal("Man3", Application.loadedLevelName);
		Assert.True(MyAdsManager.bannerShown);
	}

	[Fact]
	public void CharacterPickSwapsThenFeedsTheChosenOne(){
		MoveDCH[] middle = Scenes.Characters();
		Engine.Step(0.25f);
		middle[0].gameObject.SendMessage("OnMouseUpAsButton");
		Assert.Equal(0, PlayerPrefs.GetInt("IndexChar", -1));
		Assert.Equal("Man1", Application.loadedLevelName);

		MoveDCH[] c = Scenes.Characters();
		Application.loadedLevelName = "";
		Engine.Step(0.25f);
		c[2].gameObject.SendMessage("OnMouseUpAsButton");
		Play(0.5f);
		Assert.Equal("", Application.loadedLevelName);
		Play(0.5f);
		Assert.Equal(new Vector3(0, 0, 0), c[2].transform.position);
		Assert.Equal(new Vector3(3, 0, 0), c[1].transform.position);
		Assert.Equal(new Vector3(-3, 0, 0), c[0].transform.position);
		Assert.Equal(2, PlayerPrefs.GetInt("IndexChar"));
		Assert.Equal("Man1", Application.loadedLevelName);

		GameObject feed = new GameObject("Feed");
		feed.AddComponent<SpriteRenderer>();
		UseImageControl food = feed.AddComponent<UseImageControl>();
		food.sprite = new Sprite[] { new Sprite(), new Sprite(), new Sprite() };
		food.checkFeed = true;
		Engine.Step(0.25f);
		Assert.Same(food.sprite[2], feed.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void LevelEndGoesThroughLoadingUntilFourAdsWereShown(){
		PlayerPrefs.SetInt("Scene", 3);
		new GameObject("End").AddComponent<ImageControl>().gameObject.SendMessage("EndAni");
		Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
		Assert.Equal("Loading", Application.loadedLevelName);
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
		Play(1.5f);
		Assert.True(popup.nen.activeSelf);
		Play(0.5f);
		Assert.InRange(g.transform.localScale.x, 0.1f, 0.9f);
		Play(1f);
		Assert.Equal(Vector3.zero, g.transform.localScale);
		Assert.False(g.activeSelf);
		Assert.False(MyAdsManager.bannerShown);
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
