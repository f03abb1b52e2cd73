using UnityEngine;

/// <summary>
/// Holds a reference to channelHeader; Start and Update do nothing.
/// </summary>
public class ChannelHeader : MonoBehaviour
{
    public GameObject channelHeader;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
