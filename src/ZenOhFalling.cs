using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Database;

public class ZenOhFalling : MonoBehaviour
{
    public float speed;
    public AudioClip zenAppears;
    public AudioClip backingTrack;
    public AudioSource audioSource;
    public static bool fallReady=false;
    private bool soundPlayed;
    // Start is called before the first frame update
    void Start()
    {
        audioSource=GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(fallReady==true){
            // Scaled by deltaTime, so speed is units per second.
            transform.Translate(Vector3.down*Time.deltaTime*speed);
            // The sounds start once, on the first frame of the fall.
            if(globals.fx==false && !soundPlayed){
                soundPlayed = true;
                audioSource.PlayOneShot(backingTrack, 0.15f);
                audioSource.PlayOneShot(zenAppears, 0.15f);
            }
        }
    }

    public void disappear(){
        Destroy(this.gameObject);
        // Static, so this halts every instance until fallReady is set again; Destroy is deferred
        // to frame end, so this still runs.
        fallReady=false;
    }

    void OnTriggerEnter(Collider colliderHit)
    {
        if (colliderHit.CompareTag("killPoint"))
        {   
            disappear();
        }
    }
}
