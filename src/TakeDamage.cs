using UnityEngine;

public class TakeDamage : MonoBehaviour
{
    public HealthManager hm;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(hm.enemyHealth <= 0)
        {
            // Destroys itself once the shared enemy health drops to zero.
            Destroy(this.gameObject);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only a collider named "syth" hurts the enemy, five points per entry.
        if(other.name =="syth")
        {
            hm.enemyHealth -= 5;
        }
    }
}
