using UnityEngine;

public class destructionAnimation : MonoBehaviour
{
    private GameObject spawnPoint;

    public GameObject zenOh;

    // Start is called before the first frame update
    void Start()
    {
        // Needs exactly one object tagged "spawnPoint" in the scene before createZenOh is called.
        spawnPoint = GameObject.FindGameObjectWithTag("spawnPoint");


    }

    public void createZenOh()
    {
        Instantiate(zenOh, spawnPoint.transform.position, spawnPoint.transform.rotation);
    }
}
