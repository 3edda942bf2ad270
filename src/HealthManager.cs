using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour
{
    public int playerHealth;
    /// <summary>
    /// enemyHealth is shared by every TakeDamage that points at this manager.
    /// </summary>
    public int enemyHealth;

    public GameObject player;
    public GameObject enemy;

    public Text HealthText;

    private float randomNumber;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        HealthText.text = "Health: " + playerHealth.ToString();
        // Any health at or below zero reloads the scene rather than showing a death screen.
        if(playerHealth<=0)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
