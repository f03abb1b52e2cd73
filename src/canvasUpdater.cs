/*
 * Shows the current language, music and FX settings on three labels, filling them in Start and
 * rewriting the music and FX labels in Update only when the global flag differs from its cached
 * copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvasUpdater : MonoBehaviour
{
    public Text languageText;

    public Text musicText;

    public Text fxText;

    string language;

    bool music;

    bool fx;

    void Start()
    {
        fx = globals.fx;

        music = globals.music;

        language = globals.language;

        languageText.text = "LANGUAGE : " + globals.language;

        if (globals.music)
        {
            musicText.text = "MUSIC IS ON";
        } else
        {
            musicText.text = "MUSIC IS OFF";
        }

        // globals.fx being false means effects are on, the same reading arrow_spin uses before
        // playing sounds.
        if (globals.fx == false)
        {
            fxText.text = "FX IS ON";
        } else
        {
            fxText.text = "FX IS OFF";
        }
    }

    void Update()
    {
        if (music != globals.music)
        {
            if (globals.music)
            {
                musicText.text = "MUSIC IS ON";
            }
            else
            {
                musicText.text = "MUSIC IS OFF";
            }

            // Recaching makes the rewrite happen once per change rather than every frame.
            music = globals.music;
        }

        if (fx != globals.fx)
        {
            if (globals.fx == false)
            {
                fxText.text = "FX IS ON";
            }
            else
            {
                fxText.text = "FX IS OFF";
            }

            fx = globals.fx;
        }

        if (language != globals.language)
        {
            languageText.text = "LANGUAGE : " + globals.language;
        }
    }
}
