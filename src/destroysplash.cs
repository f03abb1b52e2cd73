/*
 * Fades this object's Image to transparent white over one second, starting two seconds after
 * Start, and destroys the object one second after the fade begins, about three seconds in all.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class destroysplash : MonoBehaviour
{
    Color colorToFadeTo;
    Image myPanel;
    // Use this for initialization
    void Start()
    {
        myPanel = gameObject.GetComponent<Image>();

        StartCoroutine(disappear());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator disappear()
    {
        yield return new WaitForSeconds(2);

        colorToFadeTo = new Color(1f, 1f, 1f, 0f);

        myPanel.CrossFadeColor(colorToFadeTo, 1f, true, true);

        Destroy(gameObject, 1f);

    }



}
