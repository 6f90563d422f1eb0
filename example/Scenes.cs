using UnityEngine;

// The objects that the game's scenes hold, built in code with the game's scripts on them (the art is blank).
public static class Scenes {

	// Home: the background music and the sound toggle.
	public static GameObject Music(){
		GameObject music = new GameObject("SoundBackground");
		music.AddComponent<SoundBackground>().source = music.AddComponent<AudioSource>();
		return music;
	}

	public static GameObject SoundToggle(){
		GameObject toggle = new GameObject("Sound");
		toggle.AddComponent<SpriteRenderer>();
		SoundController1 sound = toggle.AddComponent<SoundController1>();
		sound.on = new Sprite { name = "on" };
		sound.off = new Sprite { name = "off" };
		return toggle;
	}

	// Character pick: index 0 in the middle, 1 on the left, 2 on the right; each knows the other two.
	public static MoveDCH[] Characters(){
		MoveDCH[] characters = new MoveDCH[3];
		for (int i = 0; i < 3; i++) {
			characters[i] = new GameObject("Char" + i).AddComponent<MoveDCH>();
			characters[i].index = i;
			characters[i].transform.position = new Vector3(i == 2 ? 3 : -3 * i, 0, 0);
		}
		for (int i = 0; i < 3; i++) {
			characters[i].one = characters[i == 0 ? 1 : 0].transform;
			characters[i].two = characters[i == 2 ? 1 : 2].transform;
		}
		return characters;
	}

	// Level map: a button whose child icon shows the open (0) or the locked (1) sprite.
	public static GameObject LevelButton(int level, int moc){
		GameObject button = new GameObject("Level" + level);
		button.AddComponent<Collider2D>();
		button.AddComponent<Animator>();
		LevelController controller = button.AddComponent<LevelController>();
		controller.level = level;
		controller.moc = moc;
		GameObject icon = new GameObject("Icon");
		icon.transform.parent = button.transform;
		icon.AddComponent<SpriteRenderer>();
		icon.AddComponent<UseImageControl>().sprite = new Sprite[] { new Sprite { name = "open" }, new Sprite { name = "locked" } };
		return button;
	}

	// The car of the level map, with a milestone in front of each level.
	public static XeMove Car(int milestones){
		GameObject car = new GameObject("Xe") { tag = "Xe" };
		XeMove move = car.AddComponent<XeMove>();
		move.moc = new Transform[milestones];
		for (int i = 0; i < milestones; i++) {
			move.moc[i] = new GameObject("Moc" + i).transform;
			move.moc[i].position = new Vector3(2 * i, i, 0);
		}
		return move;
	}
}
