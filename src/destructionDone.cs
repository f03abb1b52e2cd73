/*
 * Starts the first particle system found on this object or its children after speed seconds and
 * enables its emission, then destroys the object speed + 3 seconds after that; with speed 2,
 * particles start at 2 seconds and the object is destroyed at 7 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class destructionDone : MonoBehaviour
{
    private ParticleSystem ps;

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponentInChildren<ParticleSystem>();

        StartCoroutine(destructionCoroutine());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator destructionCoroutine()
    {
       
        if (!globals.fx)
        {

        }

        yield return new WaitForSeconds(speed);

        ps.Play();

        ParticleSystem.EmissionModule em = ps.emission;
        em.enabled = true;

        yield return new WaitForSeconds(speed + 3);

        Destroy(gameObject);


    }

 
}
