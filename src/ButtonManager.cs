using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play()
    {
        // Loads the scene named "level" by name, so that scene must be in the build settings.
        Application.LoadLevel("level");
    }

    public void Quit()
    {
        Application.Quit();
    }
}
