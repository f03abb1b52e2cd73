/*
 * Holds the music, effects and language settings as statics that are loaded through PlayerUtils in
 * Awake and written back on each toggle. Other scripts read them directly, so they keep their
 * defaults until a globals component has woken.
 */
using UnityEngine;

public class globals : MonoBehaviour
{
    public static bool music;
    public static bool fx;
    public static string language;


    private void Awake()
    {

        
        bool storedMusic = PlayerUtils.GetBool("music");
        bool storedFx = PlayerUtils.GetBool("fx");

        language = PlayerUtils.GetString("Language");

        // The music setting is stored inverted: a stored true gives music false, and musicOn
        // writes the opposite of the new value, while fx is stored exactly as held.
        if (storedMusic)
        {
            music = false;

        } else
        {
            music = true;
        }

        if (storedFx)
        { 
            fx = true;
        } else
        {
            fx = false;
        }

    }

    public static void musicOn()
    {
        if (music)
        {
            music = false;
            PlayerUtils.SetBool("music", true);

        } else
        {
            music = true;
            PlayerUtils.SetBool("music", false);
        }
    }

    public static void fxOn()
    {
        if (fx)
        {
            fx = false;
            PlayerUtils.SetBool("fx", false);

        }
        else
        {
            fx = true;
            PlayerUtils.SetBool("fx", true);
        }
    }

    public static void changeLanguage(string newLanguage)
    {
        language = newLanguage;
        PlayerUtils.SetString("Language", newLanguage);
    }
}
