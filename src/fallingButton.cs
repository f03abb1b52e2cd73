/*
 * When appear runs while ZenOhFalling.fallReady is false, it plays click sounds if effects are on,
 * spawns a copy of zenOh at the object tagged "spawnPoint", and starts a coroutine that sets
 * fallReady true 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class fallingButton : MonoBehaviour {
	GameObject spawnPoint;
	public GameObject zenOh;
	public AudioClip click, zenAppears, zentalk;
	private AudioSource audioSource;


	void Start () {
		audioSource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void appear(){
	
		if(ZenOhFalling.fallReady==false){
			if (!globals.fx) {
				audioSource.PlayOneShot(click, 0.5f);
				audioSource.PlayOneShot (zenAppears, 0.5f);
			}



		spawnPoint = GameObject.FindGameObjectWithTag ("spawnPoint");
		GameObject go = Instantiate (zenOh, spawnPoint.transform.position, spawnPoint.transform.rotation);

		go.transform.localScale = new Vector3 (.8f, .8f, .8f);
		StartCoroutine (fallReadyCoroutine ());

		}
	}

	public IEnumerator fallReadyCoroutine()
	{
		// The flag stays false during this wait.
		yield return new WaitForSeconds(1.5f);

		ZenOhFalling.fallReady=true;
	}
}
