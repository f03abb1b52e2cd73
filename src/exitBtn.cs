using UnityEngine;
using UnityEngine.SceneManagement;

public class exitBtn : MonoBehaviour {
	public AudioClip click;
	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		// Needs an AudioSource on this GameObject.
		audioSource = GetComponent<AudioSource> ();
	}

	public void exit(){
		// Click sounds play only while effects are on, that is while globals.fx is false.
		if (!globals.fx) {
			audioSource.PlayOneShot (click, 0.5f);
		}
		Application.Quit ();
		PlayerPrefs.Save ();
	}

	public void levelSelect(string level){
		if (!globals.fx) {
			audioSource.PlayOneShot (click, 0.5f);
		}
		SceneManager.LoadScene (level);
	}
}
