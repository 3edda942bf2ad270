using UnityEngine;

/// <summary>
/// Holds no behaviour; enemy damage is applied in simpleai instead.
/// </summary>
public class EnemyAttack : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
