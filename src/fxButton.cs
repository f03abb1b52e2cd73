using UnityEngine;
using UnityEngine.UI;

public class fxButton : MonoBehaviour
{
    public Sprite characterContainerSprite;
    public Sprite deadCharacterContainerSprite;

    public AudioClip click;

    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        checkSprite();        

    }

    /// <summary>
    /// Toggles the shared fx flag first, so the sprite and click reflect the new state.
    /// </summary>
    public void fxBtnPressed()
    {
        globals.fxOn();
        checkSprite();
        // The click plays only when effects are now on, that is when fx is now false.
        if (!globals.fx)
        {
            audioSource.PlayOneShot(click, .25f);
        }
    }

    public void checkSprite()
    {
        if (globals.fx)
        {
            GetComponent<Image>().sprite = deadCharacterContainerSprite;
        }
        else
        {
            GetComponent<Image>().sprite = characterContainerSprite;
        }
    }
}
