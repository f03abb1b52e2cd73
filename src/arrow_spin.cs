/*
 * Spins a selector arrow to a chosen angle and then either loads the matching scene or, for four
 * listed levels, shows a temporary notice instead. A caller first sets the target with
 * SetLevelName, which also arms the scene load, then calls SelectUnivurse with an angle; that
 * plays a click and starts spinCoroutine unless a spin is already running. At Start the object
 * reads the database once and clears marblelights.waitForDB when the read succeeds. Sounds play
 * only while globals.fx is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase.Unity.Editor;
using UnityEngine;
using Firebase.Database;
using Firebase;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Threading.Tasks;

public class arrow_spin : MonoBehaviour
{
    /// <summary>
    /// Per-second fraction passed to LerpAngle: each frame the arrow covers smooth * deltaTime of
    /// the remaining angle, so with 1.0 at 60 fps it moves about 1/60 of the gap per frame and
    /// slows as it nears the target.
    /// </summary>
    public float smooth = 1.0f;

    public AudioClip spin;
    public AudioClip click;
    public AudioClip backingTrack;

    /// <summary>
    /// Set by SetLevelName and cleared for the levels that only show a notice; spinCoroutine loads
    /// the scene only while it is true.
    /// </summary>
    private bool changeLevel;

    private AudioSource audioSource;

    /// <summary>
    /// Peak volume of the fades; volume changes by deltaTime each frame, so a fade lasts about
    /// MaxVol seconds, e.g. 0.5 gives half a second.
    /// </summary>
    public float MaxVol;

    public GameObject textObject;

    [HideInInspector]
    public string levelName;

    public GameObject canvas;

    /// <summary>
    /// Guards SelectUnivurse so a click during a spin does not start an overlapping spinCoroutine.
    /// </summary>
    private bool _isCoroutineRunning;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        checkDBOnce();
    }

    void Update()
    {

    }

    public void checkDB(string universeReference)
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance,
                 "https://YOUR-FIREBASE-PROJECT.firebaseio.com/");
        FirebaseDatabase.DefaultInstance
          .GetReference(universeReference)
          .GetValueAsync().ContinueWith(task =>
          {
              if (task.IsFaulted)
              {
                  Debug.LogError(task.Exception.Message);
              }
              else if (task.IsCompleted)
              {
                  DataSnapshot snapshot = task.Result;

                  for (int i = 0; i < snapshot.ChildrenCount; i++)
                  {
                      if (snapshot.Child(universeReference + "erased").GetValue(true).ToString().Equals("1"))
                      {
                          continue;
                      }
                  }

                  // Cleared only after a successful read; on a fault the error is logged and the
                  // flag keeps its value.
                  marblelights.waitForDB = false;
              }
              return;
          }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    public void checkDBOnce()
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance,
                 "https://YOUR-FIREBASE-PROJECT.firebaseio.com/");
        // The continuation is scheduled on the caller's synchronization context, so when called
        // from Start the flag is set back on Unity's main thread.
        FirebaseDatabase.DefaultInstance
          .GetReference("YOUR-FIREBASE-PROJECT")
          .GetValueAsync().ContinueWith(task =>
          {
              if (task.IsFaulted)
              {
                  Debug.LogError(task.Exception.Message);
              }
              else if (task.IsCompleted)
              {
                  DataSnapshot snapshot = task.Result;

                  for (int j = 0; j < snapshot.ChildrenCount; j++)
                  {
                      for (int i = 0; i < snapshot.ChildrenCount; i++)
                      {
                          int universeNumber = i + 1;

                          if (snapshot.Child("universe" + universeNumber + "erased").GetValue(true).ToString().Equals("1"))
                          {
                              continue;
                          }
                      }
                  }

                  marblelights.waitForDB = false;
              }
              return;
          }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    IEnumerator fadeIn()
    {
        audioSource.clip = spin;
        audioSource.volume = 0;

        audioSource.Play();

        float t = 0;

        // Volume rises by the elapsed frame time until it reaches MaxVol; WaitForSeconds(0)
        // resumes on a later frame.
        while (t < MaxVol)
        {
            t += Time.deltaTime;

            audioSource.volume = t;

            yield return new WaitForSeconds(0);
        }
    }

    IEnumerator fadeOut()
    {
        float t = MaxVol;

        while (t > 0)
        {
            t -= Time.deltaTime;

            audioSource.volume = t;

            yield return new WaitForSeconds(0);
        }

        // t usually ends slightly below zero, so volume is set to exactly 0 before stopping.
        audioSource.volume = 0;

        audioSource.Stop();

        audioSource.loop = false;
    }

    public IEnumerator spinCoroutine(float toAngle, string level)
    {
        bool fadingOut = false;

        _isCoroutineRunning = true;

        if (!globals.fx)
        {
            audioSource.clip = spin;
            audioSource.volume = 0.5f;
            audioSource.Play();
            audioSource.loop = false;
        }

        // DeltaAngle takes the short way round, so targets outside 0 to 360 match, e.g. a target
        // of -90 against a z of 270 differs by 0, and a z just below 360 is close to a target of 0.
        while (Mathf.Abs(Mathf.DeltaAngle(transform.rotation.eulerAngles.z, toAngle)) >= 0.1)
        {

            float fromAngle = transform.rotation.eulerAngles.z;

            float angle = Mathf.LerpAngle(fromAngle, toAngle, smooth * Time.deltaTime);

            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

            // Started on the first rotation frame only; if the arrow is already within 0.1
            // degrees, no fade starts and the spin sound plays at 0.5 to its end.
            if (!fadingOut)
            {
                StartCoroutine(fadeOut());

                fadingOut = true;
            }

            yield return null;
        }

        yield return new WaitForSeconds(0f);

        _isCoroutineRunning = false;

        // These four levels show the notice and cancel the load; the flag stays false until
        // SetLevelName is called again.
        switch (level)
        {
            case "newuniverse1":
                StartCoroutine(showTextCoroutine(canvas.transform));

                changeLevel = false;
                break;
            case "newuniverse5":
                StartCoroutine(showTextCoroutine(canvas.transform));

                changeLevel = false;
                break;
            case "newuniverse8":
                StartCoroutine(showTextCoroutine(canvas.transform));

                changeLevel = false;
                break;
            case "newuniverse12":
                StartCoroutine(showTextCoroutine(canvas.transform));

                changeLevel = false;
                break;
        }

        if (changeLevel)
        {
            SceneManager.LoadScene(level);
        }
    }

    public IEnumerator showTextCoroutine(Transform tr)
    {
        string sceneName = textObject.scene.name;

        // A notice placed in the scene is hidden and kept, so it can be cloned again.
        if (sceneName != null)
        {
            textObject.SetActive(false);
        }

        // Each call makes its own clone under tr and destroys it after 3 seconds, so notices from
        // successive spins can overlap.
        GameObject text = Instantiate(textObject, tr);
        text.SetActive(true);

        text.GetComponentInChildren<Text>().text = "This universe is not paticipating in the tournament.";

        yield return new WaitForSeconds(3);

        Destroy(text);
    }

    public void SetLevelName(string name)
    {
        levelName = name;
        changeLevel = true;
    }

    /// <summary>
    /// The click plays on every call, even when a spin is already running and the call is otherwise
    /// ignored.
    /// </summary>
    public void SelectUnivurse(float angle)
    {
        if (!globals.fx)
        {
            audioSource.PlayOneShot(click, 0.5f);
        }

        if (!_isCoroutineRunning)
        {
            StartCoroutine(spinCoroutine(angle, levelName));
        }
    }
}
