// The start: builds the scenes' objects, sends Unity's clicks and animation events, steps frames, prints what follows.
using System;
using UnityEngine;

// Pass 0 sends no click, so its line shows the state after Start alone; passes 1 and 2 each click
// once.
Console.WriteLine("1. Home");
GameObject music = Scenes.Music(), toggle = Scenes.SoundToggle();
for (int click = 0; click < 3; click++) {
	if (click > 0) toggle.SendMessage("OnMouseUpAsButton");
	Engine.Step(0.1f);
	Console.WriteLine("clicks " + click + ": music " + music.audio.isPlaying + ", volume " + AudioListener.volume + ", toggle " + toggle.GetComponent<SpriteRenderer>().sprite.name);
}

Console.WriteLine("2. Character pick");
MoveDCH[] characters = Scenes.Characters();
Engine.Step(0.1f);
characters[1].gameObject.SendMessage("OnMouseUpAsButton");
for (int i = 0; i < 6; i++) Engine.Step(0.2f);
foreach (MoveDCH c in characters) Console.WriteLine(c.name + " at " + c.transform.position);
Console.WriteLine("IndexChar " + PlayerPrefs.GetInt("IndexChar") + ", level " + Application.loadedLevelName);

Console.WriteLine("3. Level map");
// Saved level 2 decides, through SetProperties, which of the three buttons show open and
// clickable.
PlayerPrefs.SetInt("Level", 2);
XeMove car = Scenes.Car(3);
GameObject[] buttons = { Scenes.LevelButton(1, 0), Scenes.LevelButton(2, 1), Scenes.LevelButton(3, 2) };
Engine.Step(0.1f);
foreach (GameObject b in buttons) {
	b.SendMessage("SetProperties");
	Console.WriteLine(b.name + ": " + b.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name + ", clickable " + b.collider2D.enabled);
}
buttons[1].SendMessage("OnMouseUpAsButton");
// Stepping stops once the car's tween completes and loads Loading; 99 quarter-second frames bound
// the wait.
for (int i = 0; i < 99 && Application.loadedLevelName != "Loading"; i++) Engine.Step(0.25f);
Console.WriteLine("car at " + car.transform.position + ", level " + Application.loadedLevelName);

Console.WriteLine("4. Loading");
// LoadLevel only destroys objects and sets the name, so the Loading screen's object is built here
// by hand.
GameObject loading = new GameObject("Loading");
loading.AddComponent<Loading>();
Console.WriteLine("banner " + MyAdsManager.bannerShown);
loading.SendMessage("ShowAd");
loading.SendMessage("NextScene");
Console.WriteLine("level " + Application.loadedLevelName + ", banner " + MyAdsManager.bannerShown + ", interstitials " + MyAdsManager.GetNumAdsShow());
