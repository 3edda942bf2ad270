using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject player;

    public Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        // The offset is taken once at start, so the camera keeps that distance but never rotates
        // with the player.
        offset = transform.position-player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position + offset;
    }
}
