using UnityEngine;
using UnityEngine.UI;
public class CrystalCollections : MonoBehaviour
{
    public int crystal;
    public Text crystalText;

    private bool pickup;

    // Start is called before the first frame update
    void Start()
    {
        pickup = false;
    }

    // Update is called once per frame
    void Update()
    {
        crystalText.text = "Crystals: " + crystal.ToString();

        // The pickup is applied on the next Update after the label is drawn, so the count shown
        // lags one frame.
        if (pickup)
        {
            crystal += 1;
            pickup = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Matches by object name, so only objects named exactly "Crystal" count.
        if (other.name == "Crystal")
        {
            pickup = true;
        }
    }
}
