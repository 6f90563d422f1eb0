using UnityEngine;
using Xunit;

public class SoundTests : SceneTest {
	[Fact]
	public void SoundTogglesFlipSoundAndSprite(){
		GameObject toggle = Scenes.SoundToggle();
		SoundController1 sound1 = toggle.GetComponent<SoundController1>();
		SpriteRenderer render = toggle.GetComponent<SpriteRenderer>();
		Engine.Step(0.1f);
		Assert.Same(sound1.on, render.sprite);
		toggle.SendMessage("OnMouseUpAsButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Same(sound1.off, render.sprite);
		Assert.Equal(0f, AudioListener.volume);
		toggle.SendMessage("OnMouseUpAsButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Same(sound1.on, render.sprite);
		Assert.Equal(1f, AudioListener.volume);

		// SoundController, without the volume, starting with sound off.
		GameObject plain = new GameObject("Sound");
		SpriteRenderer plainRender = plain.AddComponent<SpriteRenderer>();
		SoundController sound = plain.AddComponent<SoundController>();
		sound.on = new Sprite();
		sound.off = new Sprite();
		PlayerPrefs.SetInt("Sound", 1);
		Engine.Step(0.1f);
		Assert.Same(sound.off, plainRender.sprite);
		plain.SendMessage("OnMouseUpAsButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Same(sound.on, plainRender.sprite);
		plain.SendMessage("OnMouseUpAsButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Same(sound.off, plainRender.sprite);
	}

	[Fact]
	public void BackgroundMusicIsKeptAndFollowsSound(){
		GameObject music = Scenes.Music();
		Application.LoadLevel("Man1");
		Assert.False(music == null);
		Engine.Step(0.1f);
		Assert.True(music.audio.isPlaying);
		PlayerPrefs.SetInt("Sound", 1);
		Engine.Step(0.1f);
		Assert.False(music.audio.isPlaying);
		PlayerPrefs.SetInt("Sound", 0);
		Engine.Step(0.1f);
		Assert.True(music.audio.isPlaying);
		Object.Destroy(music);
	}

	[Fact]
	public void UiClickSoundPlaysOnlyWithSoundOn(){
		GameObject button = new GameObject("Button");
		PlaySoundUI ui = button.AddComponent<PlaySoundUI>();
		ui.source = button.AddComponent<AudioSource>();
		PlayerPrefs.SetInt("Sound", 1);
		button.SendMessage("OnMouseDown");
		Assert.False(ui.source.isPlaying);
		PlayerPrefs.SetInt("Sound", 0);
		button.SendMessage("OnMouseDown");
		Assert.True(ui.source.isPlaying);
	}

	static PlaySoundController Cue(){
		GameObject g = new GameObject("Cue");
		PlaySoundController cue = g.AddComponent<PlaySoundController>();
		cue.source = g.AddComponent<AudioSource>();
		cue.source.clip = new AudioClip { length = 1f };
		return cue;
	}

	[Fact]
	public void SoundOnCuePlaysOnActiveAfterTimeAndOnCall(){
		PlaySoundController onActive = Cue(), later = Cue(), called = Cue();
		onActive.playOnActive = true;
		later.isNowPlay = true;
		later.time = 1f;
		Engine.Step(0.5f);
		Assert.True(onActive.source.isPlaying);
		Assert.False(later.source.isPlaying);
		onActive.source.Stop();
		Engine.Step(0.5f);
		Assert.False(onActive.source.isPlaying);
		Assert.True(later.source.isPlaying);
		Engine.Step(0.5f);
		Assert.True(onActive.source.isPlaying);
		called.Play();
		Assert.True(called.source.isPlaying);
		called.Stop();
		Assert.False(called.source.isPlaying);

		PlayerPrefs.SetInt("Sound", 1);
		onActive.source.Stop();
		later.source.Stop();
		later.isNowPlay = true;
		Play(2f);
		called.Play();
		Assert.False(onActive.source.isPlaying || later.source.isPlaying || called.source.isPlaying);
	}

	[Fact]
	public void RandomCheerPlaysAboutOneCallInThreeWithSoundOn(){
		GameObject g = new GameObject("RandomSound");
		AudioSource source = g.AddComponent<AudioSource>();
		SoundList list = g.AddComponent<SoundList>();
		list.clips = new AudioClip[] { new AudioClip(), new AudioClip() };
		source.loop = true;
		source.volume = 0.5f;
		Engine.Step(0.1f);
		int played = 0;
		for (int i = 0; i < 300; i++) {
			list.PlayRandom();
			if (source.isPlaying) played++;
			source.Stop();
		}
		Assert.InRange(played, 60, 140);
		Assert.Contains(source.clip, list.clips);
		Assert.False(source.loop);
		Assert.Equal(1f, source.volume);

		PlayerPrefs.SetInt("Sound", 1);
		for (int i = 0; i < 50; i++) list.PlayRandom();
		Assert.False(source.isPlaying);
	}
}
