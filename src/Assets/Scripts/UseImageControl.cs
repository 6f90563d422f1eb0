/*
 * Holds a list of sprites and displays one chosen by index. Start picks a random entry or the
 * stored IndexChar. Show(index) applies an index at once, with optional side effects; SetIndex
 * defers it to the next Update through check. A trigger with a same-tagged object records it in
 * obTrigger. EndMove and EndTrigger then consume and destroy it.
 */
using UnityEngine;

public class UseImageControl : MonoBehaviour {

	public Sprite[] sprite;
	SpriteRenderer render;
	public bool random;
	public bool check;
	public int id;
	private bool fadingOut;
	public bool isBox;
	public GameObject[] listCouter;
	public GameObject anny;
	public bool checkCouter;
	public bool checkZ;
	GameObject obTrigger;
	public GameObject effect;
	public GameObject RandomSource;
	public bool checkFeed;
	public bool checkUI;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
		if (random) {
			render.sprite = sprite[Random.Range(0,sprite.Length)];		
		}
		
		if (isBox) {
			gameObject.collider2D.enabled = true;
		}
		
		if (checkFeed) {
			// IndexChar is written by MoveDCH.CallPick; when missing it defaults to 0, the first
			// sprite.
			render.sprite = sprite[PlayerPrefs.GetInt("IndexChar",0)];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (check) {
			render.sprite = sprite[id];
			check = false;
		}

		if (fadingOut) {
			Color temp = gameObject.GetComponent<SpriteRenderer>().color;
			// Alpha falls by 0.005 per frame, not per second: about 200 frames to vanish, or
			// roughly 3.3 s at 60 fps. It is held at 0 afterwards.
			temp.a -= 0.005f;
			if(temp.a<=0)
			{
				temp.a =0;
			}
			gameObject.GetComponent<SpriteRenderer>().color=temp;
		}
	
	}

	void OnTriggerEnter2D(Collider2D other){
		// Only objects sharing this object's tag are recorded, and the latest one wins.
		if (other.gameObject.tag == gameObject.tag) {
			obTrigger = other.gameObject;

		}
	}
	void EndMove(){
		if (obTrigger != null) {
			// Snaps onto the recorded target and takes over its parent before destroying it. The
			// first child is destroyed in every case.
			transform.position = obTrigger.transform.position;
			transform.parent = obTrigger.transform.parent;
			Destroy(obTrigger);
		
		}
		Destroy (transform.GetChild (0).gameObject);
		Instantiate (effect, transform.position, Quaternion.identity);
		// SoundList.PlayRandom plays only on a one-in-three roll and only when sound is on.
		GameObject.FindGameObjectWithTag("RandomSound").GetComponent<SoundList>().PlayRandom();
		// Outfit swap: a "vay" piece hides the objects tagged ao and quan. An ao or quan piece
		// shows both and hides vay.
		if (gameObject.tag == "vay") {
			GameObject.FindGameObjectWithTag("ao").renderer.enabled=false;
			GameObject.FindGameObjectWithTag("quan").renderer.enabled=false;
		
		}
		if (gameObject.tag == "ao"  || gameObject.tag == "quan") {
			GameObject.FindGameObjectWithTag("ao").renderer.enabled=true;
			GameObject.FindGameObjectWithTag("quan").renderer.enabled=true;
			GameObject.FindGameObjectWithTag("vay").renderer.enabled=false;
		}
	
	}
	void EndTrigger(){
		if (effect != null) {
			Instantiate (effect, transform.position, Quaternion.identity);
		}
		RandomSource = GameObject.FindGameObjectWithTag ("RandomSound");
		if (RandomSource != null) {
			RandomSource.GetComponent<SoundList>().PlayRandom();
		}
		Destroy (obTrigger);
	}
	
	
	public void Show(int index){
		if (checkCouter) {
			for (int i=0;i<listCouter.Length;i++)
			{
				listCouter[i].SetActive(false);
			}
			if (anny != null){
				anny.SetActive(true);

			}
			gameObject.SetActive(true);
		}
		// Show may be called before Start has cached render, so it is fetched here when still
		// null.
		if (render == null) {
			render = GetComponent<SpriteRenderer>();		
		}
		if (checkZ) {
			Vector3 tempPosition = transform.localPosition;
			// With checkZ, index 4 moves the object to local z -3; every other index uses -1.
			if (index ==4) {
				tempPosition.z = -3f;			
			}
			else
				tempPosition.z = -1f;	
			transform.localPosition = tempPosition;
			
		}
		// Index -1 clears the sprite and skips the effect and the sound, but id still records -1.
		if (index == -1) {
			render.sprite =null;		
		}
		else
		{
			if(checkUI){
				// UI mode sets an Image instead of the SpriteRenderer and resizes it to the
				// sprite's native size.
				GetComponent<UnityEngine.UI.Image>().sprite = sprite[index];
				GetComponent<UnityEngine.UI.Image>().SetNativeSize();
			}
			else
				render.sprite = sprite[index];

			if(effect!=null)
			{
				Instantiate(effect,transform.position,Quaternion.identity);

			}
			// RandomSource is used only when assigned, for example by an earlier EndTrigger.
			if(RandomSource !=null)
			{
				RandomSource.GetComponent<SoundList>().PlayRandom();
			}
		
		}
		id = index;
	}

	public void SetIndex(int index){
		id = index;
		check = true;
	}
	void Hidden(){
		fadingOut = true;
	}
	void SetStateDefault(){
		print ("acx");
		Animator ani = GetComponent<Animator> ();		
		ani.SetInteger ("state", 0);
	}

	/// <summary>
	/// Parameterless wrappers around Show for indices 1 and 2.
	/// </summary>
	public void Show1(){
		Show (1);
	}
	public void Show2(){
		Show (2);
	}
	public void Show3(){
		// Clears the sprite directly, without touching id or the effects in Show.
		collider2D.enabled = false;
		GetComponent<SpriteRenderer> ().sprite = null;
	}

	void Taman4(){
		// Relies on render having been cached by Start or Show.
		render.sprite = sprite [1];
		render.sortingOrder = 1;
	}

	void Des(){
		if (effect != null) {
			Instantiate(effect,transform.position,Quaternion.identity);	

		}
		Destroy (gameObject);

	}

}
