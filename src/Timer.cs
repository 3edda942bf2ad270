using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float timerf;
    public int timeri;

    public Text timertext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down by real seconds and keeps going below zero; nothing acts when it runs out.
        timerf -= 1 * Time.deltaTime;
        // Rounds to nearest, so 4.6 shows 5.
        timeri = Mathf.RoundToInt(timerf);

        timertext.text = "Timer: " + timeri.ToString();
    }
}
