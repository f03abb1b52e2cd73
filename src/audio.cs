/*
 * Keeps one music player across scenes: if no object named MUSIC exists yet, this object takes
 * that name, survives scene loads and starts its AudioSource when globals.music is on.
 */
using UnityEngine;

public class audio : MonoBehaviour
{
    public GameObject musicPlayer;


    void Start()
    {
        musicPlayer = GameObject.Find("MUSIC");
        if (musicPlayer == null)
        {
            musicPlayer = gameObject;

            musicPlayer.name = "MUSIC";

            DontDestroyOnLoad(musicPlayer);

            if (globals.music)
            {
                musicPlayer.GetComponent<AudioSource>().Play();
            }
            else
            {
                if (gameObject.name != "MUSIC")
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
