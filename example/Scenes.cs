using UnityEngine;

// The objects that the game's scenes hold, built in code with the game's scripts on them (the art is blank).
public static class Scenes {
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

	// Index 0 in the middle, 1 on the left, 2 on the right; each knows the other two.
	public static MoveDCH[] Characters(){
		MoveDCH[] c = new MoveDCH[3];
		for (int i = 0; i < 3; i++) {
			c[i] = new GameObject("Char" + i).AddComponent<MoveDCH>();
			c[i].index = i;
			// Char0 sits at x 0, Char1 at x -3 and Char2 at x 3.
			c[i].transform.position = new Vector3(i == 2 ? 3 : -3 * i, 0, 0);
		}
		for (int i = 0; i < 3; i++) {
			// Char0 gets 1 and 2, Char1 gets 0 and 2, Char2 gets 0 and 1, the lower index in one.
			c[i].one = c[i == 0 ? 1 : 0].transform;
			c[i].two = c[i == 2 ? 1 : 2].transform;
		}
		return c;
	}

	// Its child icon shows the open (0) or the locked (1) sprite.
	public static GameObject LevelButton(int level, int moc){
		GameObject button = new GameObject("Level" + level), icon = new GameObject("Icon");
		button.AddComponent<Collider2D>();
		button.AddComponent<Animator>();
		LevelController controller = button.AddComponent<LevelController>();
		controller.level = level;
		controller.moc = moc;
		// The icon is the button's only child, so GetChild(0) finds it.
		icon.transform.parent = button.transform;
		icon.AddComponent<SpriteRenderer>();
		icon.AddComponent<UseImageControl>().sprite = new Sprite[] { new Sprite { name = "open" }, new Sprite { name = "locked" } };
		return button;
	}

	public static XeMove Car(int milestones){
		XeMove car = new GameObject("Xe") { tag = "Xe" }.AddComponent<XeMove>();
		car.moc = new Transform[milestones];
		for (int i = 0; i < milestones; i++) {
			car.moc[i] = new GameObject("Moc" + i).transform;
			// Milestone i sits at (2i, i, 0), so Moc2 is at (4, 2, 0).
			car.moc[i].position = new Vector3(2 * i, i, 0);
		}
		return car;
	}
}
