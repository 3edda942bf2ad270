using UnityEngine;

/// <summary>
/// Each frame it measures the distance from this object to the target. While that distance is at
/// least Stopdist, it moves the enemy transform toward the target. Touching an object named
/// "player" takes 5 from the shared playerHealth.
/// </summary>
public class simpleai : MonoBehaviour
{
    public Transform target;
    public Transform enemy;

    public float speed;

    public float Stopdist;

    public float attackingDist;
    public float dist;

    public HealthManager hm;

    public Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        dist = Vector3.Distance(transform.position, target.position);

        if (dist>=Stopdist)
        {
        enemy.position = Vector3.MoveTowards(enemy.position, target.position, speed * Time.deltaTime);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.name == "player")
        {
            hm.playerHealth -= 5;
        }
    }
}
