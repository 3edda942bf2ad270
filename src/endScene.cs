using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class endScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(endGame());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator endGame(){
        // Waits three seconds on the end scene before quitting; Quit does nothing in the editor.
        yield return new WaitForSeconds(3);
        Application.Quit();
        Debug.Log("quitting");
    }
}
