/*
 * Drives the objects inside a level, such as dress-up items, picture items, reacting objects, help
 * hints, a talking mouth and a dialog button, by sending the messages that Unity's triggers,
 * clicks and animation events would send. Spawned's Awake runs once for each copy Instantiate
 * makes, so comparing Spawned.count before and after a step counts the effects it spawned. Thing
 * gives each object a SpriteRenderer and a Collider2D so that renderer and collider lookups find
 * something.
 */
using UnityEngine;
using Xunit;

public class PlayObjectTests : SceneTest {
	// Instantiate wakes each copy of an effect, so this counts the effects spawned.
	class Spawned : MonoBehaviour { public static int count; void Awake(){ count++; } }

	static GameObject Effect(){ GameObject e = new GameObject("Star"); e.AddComponent<Spawned>(); return e; }
	static float Alpha(GameObject g) => g.GetComponent<SpriteRenderer>().color.a;
	static void Send(GameObject g, params string[] messages){ foreach (string m in messages) g.SendMessage(m); }
	static GameObject Thing(string tag = "Untagged"){
		GameObject g = new GameObject(tag) { tag = tag };
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Collider2D>();
		return g;
	}
	static UseImageControl Item(GameObject g){
		new GameObject("Hint").transform.parent = g.transform;
		UseImageControl item = g.AddComponent<UseImageControl>();
		item.effect = Effect();
		item.sprite = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		return item;
	}

	[Fact]
	public void DressUpItemsSnapIntoTheirPlace(){
		GameObject cheer = new GameObject("Cheer") { tag = "RandomSound" };
		cheer.AddComponent<SoundList>().clips = new AudioClip[] { new AudioClip() };
		cheer.AddComponent<AudioSource>();
		GameObject shirt = Thing("ao"), trousers = Thing("quan"), body = Thing(), place = Thing("vay"), dress = Thing("vay"), crumb = Thing("vay");
		place.transform.parent = body.transform;
		place.transform.position = new Vector3(1, 2, 0);
		Item(dress);
		Item(shirt);
		// One frame, so that Start runs on each behaviour before the messages.
		Play(0.25f);
		int spawned = Spawned.count;
		// The dress touches the shirt (tag ao) and then the vay place under body at (1, 2, 0); on
		// EndMove it snaps to the place's world position, takes body as parent, destroys the place
		// and its own child, hides shirt and trousers and spawns one effect.
		dress.SendMessage("OnTriggerEnter2D", shirt.collider2D);
		dress.SendMessage("OnTriggerEnter2D", place.collider2D);
		dress.SendMessage("EndMove");
		Assert.Equal(new Vector3(1, 2, 0), dress.transform.position);
		Assert.True(dress.transform.parent == body.transform && place == null && dress.transform.childCount == 0);
		Assert.False(shirt.renderer.enabled || trousers.renderer.enabled || Spawned.count != spawned + 1);
		// The shirt's own EndMove undoes this: shirt and trousers show again and the dress is
		// hidden.
		shirt.SendMessage("EndMove");
		Assert.True(shirt.renderer.enabled && trousers.renderer.enabled && !dress.renderer.enabled);
		// A touch with another vay object, followed by EndTrigger, destroys that object and spawns
		// two more effects.
		dress.SendMessage("OnTriggerEnter2D", crumb.collider2D);
		dress.SendMessage("EndTrigger");
		Assert.True(crumb == null && Spawned.count == spawned + 3);
	}

	[Fact]
	public void ItemShowsTheChosenSprite(){
		GameObject g = Thing();
		SpriteRenderer render = g.GetComponent<SpriteRenderer>();
		UseImageControl item = Item(g), pick = Item(Thing());
		item.checkZ = item.checkCouter = pick.random = true;
		item.listCouter = new GameObject[] { Thing() };
		item.anny = Thing();
		item.anny.SetActive(false);
		// With random set, pick's first frame is expected to show one of its five sprites.
		Play(0.25f);
		Assert.Contains(pick.GetComponent<SpriteRenderer>().sprite, pick.sprite);
		int spawned = Spawned.count;
		// With these flags, Show(4) moves the item to local z -3, hides the listCouter object,
		// activates anny and spawns one effect; Show(2) gives z -1.
		item.Show(4);
		Assert.True(render.sprite == item.sprite[4] && g.transform.localPosition.z == -3f);
		Assert.True(!item.listCouter[0].activeSelf && item.anny.activeSelf && Spawned.count == spawned + 1);
		item.Show(2);
		Assert.Equal(-1f, g.transform.localPosition.z);
		// Show(-1) clears the sprite; SetIndex(3) only takes effect on the next frame.
		item.Show(-1);
		item.SetIndex(3);
		Assert.Null(render.sprite);
		Play(0.25f);
		Assert.Same(item.sprite[3], render.sprite);
		// After Taman4, Hidden and one frame, sprite 1 shows with sorting order 1 and alpha below
		// 1; Show3 then clears the sprite and turns off the collider.
		Send(g, "Taman4", "Hidden");
		Play(0.25f);
		Assert.True(render.sprite == item.sprite[1] && render.sortingOrder == 1 && Alpha(g) < 1f);
		item.Show3();
		Assert.True(render.sprite == null && !g.collider2D.enabled);
		// With checkUI, Show writes the sprite to the UI Image on the object.
		item.checkUI = true;
		UnityEngine.UI.Image image = g.AddComponent<UnityEngine.UI.Image>();
		item.Show(1);
		Assert.Same(item.sprite[1], image.sprite);
		g.SendMessage("Des");
		Assert.True(g == null && Spawned.count == spawned + 4);
	}

	[Fact]
	public void ReactingObjectAnswersTheTouchOfItsTag(){
		GameObject g = Thing(), hand = Thing("hand"), sub = Thing();
		ImageControl c = g.AddComponent<ImageControl>();
		Animator ani = g.AddComponent<Animator>();
		c.source = g.AddComponent<AudioSource>();
		c.effect = Effect();
		c.checktag = "hand";
		c.mess = "Hidden";
		hand.AddComponent<ItemControll>().index = 1;
		// A touch from a tag other than checktag leaves alpha at 1.
		g.SendMessage("OnTriggerEnter2D", Thing("foot").collider2D);
		Assert.Equal(1f, Alpha(g));
		// The hand, carrying ItemControll index 1, halves alpha and plays the source.
		g.SendMessage("OnTriggerEnter2D", hand.collider2D);
		Assert.True(Alpha(g) == 0.5f && c.source.isPlaying);
		Send(g, "Show1", "Hidden2", "Show3", "Hidden3");
		Assert.Equal(0.53f, Alpha(g), 3);
		Send(g, "Dinh", "GotGiay", "HiddenNow");
		Assert.True(g.transform.parent == hand.transform && g.transform.rotation.eulerAngles.z == 3f && !g.renderer.enabled);
		g.SendMessage("ShowNow");
		Assert.True(g.renderer.enabled);
		sub.AddComponent<ParticleSystem>();
		sub.SetActive(false);
		sub.transform.parent = g.transform;
		c.mater = new Material[] { null, new Material() };
		// ShowSub activates the inactive child and gives its renderer mater[1]; HiddenSub hides it
		// again, and RunAni turns off the collider and sets the Animator state to 1.
		g.SendMessage("ShowSub");
		Assert.True(sub.activeSelf && sub.renderer.material == c.mater[1]);
		g.SendMessage("HiddenSub");
		g.SendMessage("RunAni");
		Assert.True(!sub.activeSelf && !g.collider2D.enabled && ani.GetInteger("state") == 1);
		Send(g, "SetAniDefault", "StopSource");
		Assert.False(ani.GetInteger("state") == 1 || c.source.isPlaying);
		Send(g, "RunAnim", "PlaySource");
		Assert.True(ani.GetInteger("state") == 1 && c.source.isPlaying);
		Sprite sprite = new Sprite();
		c.duplicate = Thing();
		c.shadow = Thing();
		c.shadow.SetActive(false);
		c.Show(sprite);
		Assert.True(c.duplicate.GetComponent<SpriteRenderer>().sprite == sprite && c.shadow.activeSelf);
		PlayerPrefs.SetInt("Sound", 1);
		c.source.Stop();
		g.AddComponent<Rigidbody2D>();
		// With Sound saved as 1, Hidden2 leaves the source stopped; RungLong sets gravity to 0.5,
		// and the object is destroyed between 0.5 and 1.5 s later.
		Send(g, "Hidden2", "RungLong");
		Assert.True(!c.source.isPlaying && g.rigidbody2D.gravityScale == 0.5f);
		Play(0.5f);
		Assert.False(g == null);
		Play(1f);
		Assert.True(g == null);
	}

	[Fact]
	public void HelpHintsPassAlong(){
		GameObject tray = Thing("Tray"), parent = Thing(), child = Thing(), next = Thing();
		ItemControll help = parent.AddComponent<ItemControll>(), item = child.AddComponent<ItemControll>(), nextHelp = next.AddComponent<ItemControll>();
		help.obHelp = Thing();
		nextHelp.obHelp = Thing();
		help.nextHelp = next;
		item.effect = Effect();
		child.transform.parent = parent.transform;
		foreach (GameObject g in new[] { next, help.obHelp, nextHelp.obHelp }) g.SetActive(false);
		parent.collider2D.enabled = next.collider2D.enabled = false;
		// HelpParent enables the parent's collider and shows its hint object.
		child.SendMessage("HelpParent");
		Assert.True(parent.collider2D.enabled && help.obHelp.activeSelf);
		int spawned = Spawned.count;
		// Without tagParent, Next activates the next object but keeps its hint hidden, spawns one
		// effect and leaves the child under its parent.
		child.SendMessage("Next");
		Assert.True(next.activeSelf && !nextHelp.obHelp.activeSelf && Spawned.count == spawned + 1);
		Assert.Same(parent.transform, child.transform.parent);
		item.tagParent = "Tray";
		// With tagParent set, Next also enables the next object's collider, shows its hint and
		// moves the child under the object tagged Tray.
		child.SendMessage("Next");
		Assert.True(next.collider2D.enabled && nextHelp.obHelp.activeSelf && child.transform.parent == tray.transform);
		child.SendMessage("Des");
		Assert.True(child == null);
	}

	[Fact]
	public void MouthTalksWhileTheClipLasts(){
		GameObject g = Thing();
		SpriteRenderer render = g.GetComponent<SpriteRenderer>();
		Learn mouth = g.AddComponent<Learn>();
		mouth.source = g.AddComponent<AudioSource>();
		mouth.source.clip = new AudioClip { length = 1f };
		mouth.mo = new Sprite();
		mouth.mim = new Sprite();
		// Over a one-second clip the mouth shows mo at 0.5 s, mim at 0.75 s and mo again at 1.25
		// s, after the clip has ended.
		Play(0.5f);
		Assert.Same(mouth.mo, render.sprite);
		Play(0.25f);
		Assert.Same(mouth.mim, render.sprite);
		Play(0.5f);
		Assert.Same(mouth.mo, render.sprite);
	}

	[Fact]
	public void DialogOpensAndClosesTheOthers(){
		GameObject button = Thing(), dialog = Thing(), menu = Thing();
		OpenDialog open = button.AddComponent<OpenDialog>();
		open.dialogOpen = dialog;
		open.close = new GameObject[] { menu };
		dialog.SetActive(false);
		button.SendMessage("OnMouseDown");
		Assert.True(dialog.activeSelf && !menu.activeSelf);
	}
}
