using UnityEngine;

public class DestroyCrystal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.name == "player")
        {
            // Removes this crystal when the player enters it; counting is done by the player's
            // trigger.
            Destroy(this.gameObject);
        }
    }
}
