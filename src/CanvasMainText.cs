/*
 * Keeps three menu labels in the language named by globals.language. Start writes the texts for
 * the current value, and Update polls the global each frame, rewriting the labels only when it
 * differs from the cached value. Only UK, SPAIN, FRENCH and ITALIAN are mapped; any other value
 * leaves the labels as they were, and zenaText gets the same text in every mapped language.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasMainText : MonoBehaviour
{
    public Text statsText;

    public Text godtubeText;

    public Text zenaText;

    /// <summary>
    /// Last language the labels were written for; Update compares against it so the switch runs
    /// once per change, not every frame.
    /// </summary>
    string language;

    void Start()
    {
        language = globals.language;

        switch (globals.language)
        {
            case "UK":
                statsText.text = "STATS";

                godtubeText.text = "GOD TUBE";

                zenaText.text = "ZEN OH SAMA";
                break;
            case "SPAIN":
                statsText.text = "ESTADÍSTICAS";

                godtubeText.text = "TUBO DE DIOS";

                zenaText.text = "ZEN OH SAMA";
                break;
            case "FRENCH":
                statsText.text = "STATISTIQUES";

                godtubeText.text = "TUBE DE DIEU";

                zenaText.text = "ZEN OH SAMA";
                break;
            case "ITALIAN":
                statsText.text = "STATISTICHE";

                godtubeText.text = "DIO TUBO";

                zenaText.text = "ZEN OH SAMA";
                break;
            // An unmapped code leaves the three texts as they are in the scene.
            default:
                break;
        }
    }

    void Update()
    {
        if (language != globals.language)
        {
            switch (globals.language)
            {
                case "UK":
                    statsText.text = "STATS";

                    godtubeText.text = "GOD TUBE";

                    zenaText.text = "ZEN OH SAMA";
                    break;
                case "SPAIN":
                    statsText.text = "ESTADÍSTICAS";

                    godtubeText.text = "TUBO DE DIOS";

                    zenaText.text = "ZEN OH SAMA";
                    break;
                case "FRENCH":
                    statsText.text = "STATISTIQUES";

                    godtubeText.text = "TUBE DE DIEU";

                    zenaText.text = "ZEN OH SAMA";
                    break;
                case "ITALIAN":
                    statsText.text = "STATISTICHE";

                    godtubeText.text = "DIO TUBO";

                    zenaText.text = "ZEN OH SAMA";
                    break;
                default:
                    break;
            }

            // Updating the cache here stops the rewrite from repeating next frame; an unmapped
            // code is cached too, so it is not tried again until the global changes.
            language = globals.language;
        }
    }
}
