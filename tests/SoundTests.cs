/*
 * Checks the sound scripts against the saved Sound value, which these asserts treat as 1 for muted
 * and 0 for on: the toggles, background music kept across loads, the UI click, timed cues and the
 * random cheer. Click sends one click, then asserts the saved value and the shown sprite together.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest {
	static void Click(GameObject toggle, int sound, Sprite shown){
		toggle.SendMessage("OnMouseUpAsButton");
		Assert.True(PlayerPrefs.GetInt("Sound") == sound && toggle.GetComponent<SpriteRenderer>().sprite == shown);
	}

	[Fact]
	public void SoundTogglesFlipSoundAndSprite(){
		// Both objects are named Sound; the SoundController1 one also sets AudioListener.volume, 0
		// when muted and 1 when on.
		GameObject toggle = Scenes.SoundToggle(), plain = new GameObject("Sound");
		SoundController1 withVolume = toggle.GetComponent<SoundController1>();
		Play(0.25f);
		Assert.Same(withVolume.on, toggle.GetComponent<SpriteRenderer>().sprite);
		Click(toggle, 1, withVolume.off);
		Assert.Equal(0f, AudioListener.volume);
		Click(toggle, 0, withVolume.on);
		Assert.Equal(1f, AudioListener.volume);

		plain.AddComponent<SpriteRenderer>();
		SoundController sound = plain.AddComponent<SoundController>();
		sound.on = withVolume.on;
		sound.off = withVolume.off;
		// A saved 1 before plain's first frame makes its Start show the off sprite.
		PlayerPrefs.SetInt("Sound", 1);
		Play(0.25f);
		Assert.Same(sound.off, plain.GetComponent<SpriteRenderer>().sprite);
		Click(plain, 0, sound.on);
		Click(plain, 1, sound.off);
	}

	[Fact]
	public void BackgroundMusicIsKeptAndFollowsSound(){
		GameObject music = Scenes.Music();
		// The music has to survive this load to keep playing.
		Application.LoadLevel("Man1");
		Play(0.25f);
		Assert.True(music.audio.isPlaying);
		PlayerPrefs.SetInt("Sound", 1);
		Play(0.25f);
		Assert.False(music.audio.isPlaying);
		PlayerPrefs.SetInt("Sound", 0);
		Play(0.25f);
		Assert.True(music.audio.isPlaying);
		// Kept objects also survive SceneTest's LoadLevel, so this one is destroyed here to keep
		// it out of later tests.
		Object.Destroy(music);
	}

	[Fact]
	public void UiClickSoundPlaysOnlyWithSoundOn(){
		GameObject button = new GameObject("Button");
		AudioSource source = button.AddComponent<PlaySoundUI>().source = button.AddComponent<AudioSource>();
		PlayerPrefs.SetInt("Sound", 1);
		button.SendMessage("OnMouseDown");
		Assert.False(source.isPlaying);
		PlayerPrefs.SetInt("Sound", 0);
		button.SendMessage("OnMouseDown");
		Assert.True(source.isPlaying);
	}

	static PlaySoundController Cue(bool playOnActive){
		GameObject g = new GameObject("Cue");
		PlaySoundController cue = g.AddComponent<PlaySoundController>();
		cue.source = g.AddComponent<AudioSource>();
		cue.source.clip = new AudioClip { length = 1f };
		cue.playOnActive = playOnActive;
		// onActive starts on its first frame; later starts only once its one-second time has
		// passed.
		cue.isNowPlay = !playOnActive;
		cue.time = 1f;
		return cue;
	}

	[Fact]
	public void SoundOnCuePlaysOnActiveAfterTimeAndOnCall(){
		AudioSource onActive = Cue(true).source, later = Cue(false).source;
		Engine.Step(0.5f);
		Assert.True(onActive.isPlaying && !later.isPlaying);
		onActive.Stop();
		Engine.Step(0.5f);
		Assert.True(!onActive.isPlaying && later.isPlaying);
		// Stopped at 0.5 s, onActive is playing again by 1.5 s.
		Engine.Step(0.5f);
		later.GetComponent<PlaySoundController>().Stop();
		Assert.True(onActive.isPlaying && !later.isPlaying);

		// With Sound 1, neither cue plays over two seconds, even after Play is called.
		PlayerPrefs.SetInt("Sound", 1);
		onActive.Stop();
		later.GetComponent<PlaySoundController>().Play();
		Play(2f);
		Assert.False(onActive.isPlaying || later.isPlaying);
	}

	[Fact]
	public void RandomCheerPlaysAboutOneCallInThreeWithSoundOn(){
		GameObject g = new GameObject("RandomSound");
		AudioSource source = g.AddComponent<AudioSource>();
		SoundList list = g.AddComponent<SoundList>();
		list.clips = new AudioClip[] { new AudioClip(), new AudioClip() };
		source.loop = true;
		Play(0.25f);
		int played = 0;
		// About one call in three is expected to play, near 100 of 300; the range of 60 to 140
		// allows for random spread.
		for (int i = 0; i < 300; i++) {
			list.PlayRandom();
			if (source.isPlaying) played++;
			source.Stop();
		}
		Assert.InRange(played, 60, 140);
		Assert.True(System.Array.IndexOf(list.clips, source.clip) >= 0 && !source.loop);
		PlayerPrefs.SetInt("Sound", 1);
		for (int i = 0; i < 50; i++) list.PlayRandom();
		Assert.False(source.isPlaying);
	}
}
