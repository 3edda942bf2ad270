using UnityEngine;

public class DeathBarrier : MonoBehaviour
{
    public GameObject Player;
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
        if(other.name=="player")
        {
            // Reloads the current scene, resetting health, crystals and timer.
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
