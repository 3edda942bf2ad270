using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public Animator anim;

    /// <summary>
    /// Attack is static and never changed here.
    /// </summary>
    public static bool Attack = false;

    public Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F))
        {
            // Only plays the animation; damage comes from the weapon collider named "syth" hitting
            // TakeDamage.
            anim.Play("syth");
        }
    }
}
