/*
 * Loads the main_stage scene when backButton is called, and plays the click clip at half volume
 * unless globals.fx is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backbutton : MonoBehaviour {

    /* Sounds */
    public AudioClip click;

    /* private variables */
    private AudioSource audioSource;
        
    // Use this for initialization
    void Start () {

        // Start must run before backButton, because backButton uses this source.
        this.audioSource = GetComponent<AudioSource>();

    }

    public void backButton() {
        SceneManager.LoadScene("main_stage");
        if(!globals.fx) this.audioSource.PlayOneShot (click, 0.5f);
    }

}
