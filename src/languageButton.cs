using UnityEngine;
using UnityEngine.UI;

public class languageButton : MonoBehaviour
{
    public Sprite on, off;

    public string language;

    public AudioClip click;

    AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        checkSprite();
    }

    // Update is called once per frame
    void Update()
    {
        // This polls every frame so a button whose language was replaced by another button's press
        // switches back to its off sprite.
        if (!language.Equals(globals.language))
        {
            checkSprite();
        }
    }

    public void languageBtnPressed()
    {
        // Pressing the language that is already active changes nothing, but the click sound still
        // plays.
        if (!language.Equals(globals.language))
        {
            globals.changeLanguage(language);
            checkSprite();
        }
        if (!globals.fx)
        {
            // The click sound plays at a quarter of full volume, and only while effects are on
            // (globals.fx false).
            audioSource.PlayOneShot(click, 0.25f);
        }
    }

    public void checkSprite()
    {
        // The button shows on only while its own language is the global one. Every other button
        // shows off.
        if (language == globals.language)
        {
            print("globals language is " + globals.language + "player prefs is " +
            PlayerPrefs.GetString("Language"));
            GetComponent<Image>().sprite = on;
        }
        else
        {
            GetComponent<Image>().sprite = off;
        }
    }
}
