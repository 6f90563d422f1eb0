/*
 * Drives one sprite's visibility, sound and reactions through many small methods that are invoked
 * by name. When a collider tagged checktag enters, OnTriggerEnter2D records that object in
 * obTrigger and sends the mess string as a message to this GameObject, so mess selects which
 * method runs. Alpha changes either in fixed steps per call or gradually in Update through the
 * checktoShow and checkShowToHidden flags. Most sounds play only when the stored "Sound"
 * preference is 0.
 */
using UnityEngine;

public class ImageControl : MonoBehaviour {
	
	public GameObject duplicate;
	public GameObject shadow;
	 public string checktag;
	 public string mess;
	 GameObject obTrigger;
	 private bool checkShowToHidden;
	 private bool fadingOut;
	 public AudioSource source;
	 public Material[] mater;
	 public GameObject effect;
	 private bool checktoShow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fade in, then out: alpha rises at 0.5 per second until it reaches 1. After that,
		// fadingOut also subtracts 1 per second, a net fall of 0.5 per second. Starting from alpha
		// 0, this takes about 2 seconds up and 2 seconds down.
		if (checkShowToHidden) {
			Color temp= GetComponent<SpriteRenderer>().color;
			temp.a+= Time.deltaTime * 0.5f;
			if (temp.a >=1f) {
				fadingOut =true;
			}
			
			if (fadingOut) {
				temp.a -= Time.deltaTime;
			}
			GetComponent<SpriteRenderer>().color= temp;
			
			if (temp.a <= 0f) {
				checkShowToHidden = false;
				
			}
			
		}

		// Fade in only, at 0.5 per second, stopping once alpha reaches 1; alpha is not clamped, so
		// it can end slightly above 1.
		if (checktoShow) {
			Color temp = GetComponent<SpriteRenderer>().color;
			temp.a += Time.deltaTime * 0.5f;
			GetComponent<SpriteRenderer>().color = temp;
			if (temp.a >= 1f) {
				checktoShow = false;	
			}
		}

	}

	public void ToShow(){
		// Unlike the other sound calls here, this plays source without checking the Sound
		// preference.
		checktoShow = true;
		source.Play();
	}
	
	public void Show(Sprite sprite){
		duplicate.GetComponent<SpriteRenderer>().sprite=sprite;
		shadow.SetActive(true);
		
	}
	 void Show2(){
		renderer.enabled=true;
	}
	
	void Show1(){
		Color temp= GetComponent<SpriteRenderer>().color;
		// These alpha steps are not clamped: two Show1 calls take alpha from 0 to 1, and three
		// Show3 calls take it to 0.99.
		temp.a+=0.5f;
		GetComponent<SpriteRenderer>().color= temp;
	}
	void Show3(){
		Color temp= GetComponent<SpriteRenderer>().color;
		temp.a+=0.33f;
		GetComponent<SpriteRenderer>().color= temp;
	}
	void OnTriggerEnter2D(Collider2D other){
		// Each matching contact overwrites obTrigger, so Dinh and ShowSub use the most recent
		// match.
		if (other.gameObject.tag==checktag) {
			obTrigger=other.gameObject;
			gameObject.SendMessage(mess,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	void Hidden(){
		Color temp= GetComponent<SpriteRenderer>().color;
		// Each call lowers alpha by 0.5, so two calls take a fully opaque sprite to 0.
		temp.a-=0.5f;
		GetComponent<SpriteRenderer>().color= temp;
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
	}
	
	void Hidden2(){
		Color temp= GetComponent<SpriteRenderer>().color;
		temp.a-=0.3f;
		GetComponent<SpriteRenderer>().color= temp;
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
	}
	void Hidden3(){
		Color temp= GetComponent<SpriteRenderer>().color;
		temp.a-=0.5f;
		GetComponent<SpriteRenderer>().color= temp;
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
	}
	
	
	void Dinh(){
		// Reparents this object under the object last recorded by OnTriggerEnter2D.
		transform.parent = obTrigger.transform;

	}
	
	void ShowToHidden(){
		checkShowToHidden = true;
	}
	void RunAni(){
		collider2D.enabled = false;
		GetComponent<Animator> ().SetInteger ("state", 1);
	}
	void EndAni(){
		// Scene is set to 1 first, so with four or more ads shown the level name built is "Man1".
		// Otherwise the Loading scene loads, and it later reads the same Scene value.
		PlayerPrefs.SetInt("Scene",1);
		if (MyAdsManager.GetNumAdsShow () >= 4) {
			Application.LoadLevel("Man" + PlayerPrefs.GetInt ("Scene", 1));
		}
		else
		Application.LoadLevel("Loading");

	}
	void GotGiay(){
		Vector3 tempAngle = transform.rotation.eulerAngles;
		// Each call tilts the object 3 more degrees around z.
		tempAngle.z+=3f;
		transform.rotation = Quaternion.Euler(tempAngle);
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
	}

	void ShowNow(){
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
		renderer.enabled = true;
	}

	void HiddenNow(){
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
		if (effect!=null) {
			Instantiate(effect,transform.position,Quaternion.identity);
		}
		renderer.enabled = false;
	}

	void ShowSub(){
		if (PlayerPrefs.GetInt("Sound")==0) {
			if (source!=null) {
				source.Play();
			}
		}
		transform.GetChild (0).gameObject.SetActive (true);
		if (obTrigger != null && obTrigger.GetComponent<ItemControll>()!=null) {
			// The triggering item's index selects the particle material, so that index must lie
			// within mater's bounds.
			transform.GetChild(0).gameObject.particleSystem.renderer.material =  mater[obTrigger.GetComponent<ItemControll>().index];
		}
	}
	void HiddenSub(){
		transform.GetChild (0).gameObject.SetActive (false);
	}
	void RunAnim(){
		GetComponent<Animator> ().SetInteger ("state", 1);

	}
	void SetAniDefault(){
		GetComponent<Animator> ().SetInteger ("state",0);
	}

	void RungLong(){
		collider2D.enabled = false;
		// The object falls under half gravity with its collider off, and Des destroys it one
		// second later.
		rigidbody2D.gravityScale = 0.5f;
		Invoke ("Des", 1f);
	}
	void Des(){
		Destroy (gameObject);
	}
	void PlaySource(){
		if (PlayerPrefs.GetInt("Sound")==0) {
			source.Play();
		}
	}
	void StopSource(){
		if (effect!=null) {
			Instantiate(effect,transform.position,Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("Sound")==0) {
			source.Stop();
		}
	}



}
