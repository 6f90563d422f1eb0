/*
 * While the clip's length has not yet elapsed, the sprite alternates: mo 0.3 s after each reset,
 * then mim at 0.6 s with a reset. It always ends on mo. Timing starts at Start, whether or not
 * source is playing.
 */
using UnityEngine;

public class Learn : MonoBehaviour {

	public Sprite mim;
	public Sprite mo;
	public AudioSource source;
	private float time;
	private float sec;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (time < source.clip.length) {
			time+=Time.deltaTime;
			sec+= Time.deltaTime;
			if (sec >= 0.6f) {
				GetComponent<SpriteRenderer>().sprite= mim;
				sec =0f;
			}
			else if (sec >= 0.3f) {
				GetComponent<SpriteRenderer>().sprite= mo;
			}
			if (time >= source.clip.length) {
				GetComponent<SpriteRenderer>().sprite= mo;
			}
		}
	
	}
}
