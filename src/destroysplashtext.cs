/*
 * Waits two seconds after Start, then moves this object's Text colour toward fully transparent
 * frame by frame for about one second, and destroys the object one second after that loop ends,
 * about four seconds in all.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class destroysplashtext : MonoBehaviour
{
    Color colorToFadeTo;
    Text myPanel;
    // Use this for initialization
    void Start()
    {
        myPanel = gameObject.GetComponent<Text>();

        StartCoroutine(disappear());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator disappear()
    {
        yield return new WaitForSeconds(2);

        Color originalColor = myPanel.color;

        for (float t = 0.01f; t < 1f; t += Time.deltaTime)
        {
            myPanel.color = Color.Lerp(originalColor, Color.clear, Mathf.Min(1f, t / 1f));
            yield return null;
        }
                
        Destroy(gameObject, 1f);

    }



}
