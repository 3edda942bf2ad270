/*
 * Bobs the object up and down around its starting height along a sine wave, keeping x and z. The
 * offset stays within plus or minus 1, with an angular speed of 3 radians per second. At Time.time
 * 0.5, for example, sin(1.5) is about 0.997.
 */
using UnityEngine;

public class UpAndDown : MonoBehaviour
{
    int maxSpeed;
    private Vector3 startPosition;
    // Start is called before the first frame update
    void Start()
    {
        maxSpeed = 3;
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        MoverVertical();
    }

    private void MoverVertical()
    {
        //Vertical Movement
        transform.position = new Vector3(transform.position.x, startPosition.y + Mathf.Sin(Time.time * maxSpeed), transform.position.z);
        if (transform.position.y > 1)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            
        }
        else if (transform.position.y < -1)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
    }
}
