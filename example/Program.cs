// The start: does Unity's part for the game's scripts. It builds the scenes' objects, sends the clicks and
// animation events that Unity would send, steps the frames and prints what the scripts do.
using System;
using UnityEngine;

Console.WriteLine("1. Home");
GameObject music = Scenes.Music(), toggle = Scenes.SoundToggle();
Engine.Step(0.1f);
Console.WriteLine("music playing: " + music.audio.isPlaying + ", toggle shows " + toggle.GetComponent<SpriteRenderer>().sprite.name);
toggle.SendMessage("OnMouseUpAsButton");
Engine.Step(0.1f);
Console.WriteLine("after a click on the toggle: music playing " + music.audio.isPlaying + ", volume " + AudioListener.volume + ", toggle shows " + toggle.GetComponent<SpriteRenderer>().sprite.name);
toggle.SendMessage("OnMouseUpAsButton");
Engine.Step(0.1f);
Console.WriteLine("after another click: music playing " + music.audio.isPlaying + ", volume " + AudioListener.volume);

Console.WriteLine("2. Character pick");
MoveDCH[] characters = Scenes.Characters();
Engine.Step(0.1f);
characters[1].gameObject.SendMessage("OnMouseUpAsButton");
for (int i = 0; i < 6; i++) Engine.Step(0.2f);
foreach (MoveDCH c in characters) Console.WriteLine(c.name + " at " + c.transform.position);
Console.WriteLine("IndexChar " + PlayerPrefs.GetInt("IndexChar") + ", level loaded: " + Application.loadedLevelName);

Console.WriteLine("3. Level map");
PlayerPrefs.SetInt("Level", 2);
GameObject[] buttons = { Scenes.LevelButton(1, 0), Scenes.LevelButton(2, 1), Scenes.LevelButton(3, 2) };
XeMove car = Scenes.Car(3);
Engine.Step(0.1f);
foreach (GameObject b in buttons) {
	b.SendMessage("SetProperties");
	Console.WriteLine(b.name + ": icon " + b.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name + ", clickable " + b.collider2D.enabled);
}
buttons[1].SendMessage("OnMouseUpAsButton");
for (int i = 0; i < 100 && Application.loadedLevelName != "Loading"; i++) Engine.Step(0.25f);
Console.WriteLine("car arrived at " + car.transform.position + ", level loaded: " + Application.loadedLevelName);

Console.WriteLine("4. Loading");
GameObject loading = new GameObject("Loading");
loading.AddComponent<Loading>();
Console.WriteLine("banner shown: " + MyAdsManager.bannerShown);
loading.SendMessage("ShowAd");
loading.SendMessage("NextScene");
Console.WriteLine("level loaded: " + Application.loadedLevelName + ", banner shown: " + MyAdsManager.bannerShown + ", interstitials shown: " + MyAdsManager.GetNumAdsShow());
