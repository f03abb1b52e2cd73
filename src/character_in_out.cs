using System;
using UnityEngine;
using UnityEngine.UI;

public class character_in_out : MonoBehaviour {

    /* the image if this character is set "alive" (ingame)*/
    public Sprite characterContainerSprite;

    /* the image if this character is set "dead" (killed aka outgame) */
    public Sprite deadCharacterContainerSprite;

    /* the image object */
    private Image               characterContainerImage;

    /* container objects */
    public GameObject           characterContainer;

    /* Sounds */
    public AudioClip click;

    /* private variables */
    private AudioSource audioSource;

    /* name of character for PlayerPrefs */
    public String name;

    // Use this for initialization
    void Start () {

        this.audioSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    /* set character in/out (is controlled by image (container) and tag)
     * 
     * this.tag = "alive" <--> this.image = characterContainerSprite 
     * 
     * otherwise 
     * this.tag = dead <--> this.image = deadCharacterContainerSprite
     *  
     *  Image is changed, the "killed_by" labels are shown or hidden
     *  and the state of the character is saved in PlayerPrefs
     * */
    public void kill()
    {
        // Tags other than "dead" and "alive" leave the tile unchanged, yet PlayerPrefs.Save still
        // runs.
        if (this.tag == "dead")
        {
            this.GetComponent<Image>().sprite = this.characterContainerSprite;
            this.tag = "alive";

            foreach (Transform child in this.transform)
            {
               
                    // Only grandchildren of this tile are checked, so "killed_by" labels placed
                    // elsewhere are not toggled.
                    foreach (Transform child2 in child)
                    {
                        if(child2.gameObject.tag == "killed_by")
                        {
                            child2.GetComponent<Text>().enabled = false;
                        }
                    }

                
            }
            

            // Stored value 1 means alive and 2 means dead, keyed by this component's name field.
            PlayerPrefs.SetInt(this.name, 1);
            
        }
        else if (this.tag == "alive")
        {
            this.GetComponent<Image>().sprite = this.deadCharacterContainerSprite;
            this.tag  = "dead";
            foreach (Transform child in this.transform)
            {

                foreach (Transform child2 in child)
                {
                    if (child2.gameObject.tag == "killed_by")
                    {
                        child2.GetComponent<Text>().enabled = true;
                    }
                }


            }
            PlayerPrefs.SetInt(this.name, 2);
        }
        // Writes after every toggle, so the state survives a quit.
        PlayerPrefs.Save();

    }

    /*this function is called on the input event click for the button*/
    public void deathSwitch()
    {
        // Sound comes before the state change and plays only while globals.fx is false.
        if(!globals.fx) this.audioSource.PlayOneShot(click, 0.5f);
        this.kill();
        // Cleared on every click, whichever way the state flipped.
        marblelights.waitForDB = false;
    }
}
