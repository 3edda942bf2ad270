/*
 * Turns ten collected crystals plus standing in the portal into a win. Each frame it reads the
 * crystal count from the linked CrystalCollections, and the portal's trigger enter and exit events
 * set or clear atTimeMachine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FinishGame : MonoBehaviour
{
    public CrystalCollections cc;
    public Text Prompt;

    public bool canFinish;
    public bool atTimeMachine;
    public GameObject text;
    // Start is called before the first frame update
    void Start()
    {
        Prompt.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        // Only an exact count of 10 sets canFinish, and it stays set afterwards.
        if (cc.crystal == 10)
        {
            canFinish = true;
            StartCoroutine(showMessage());
        }

        if (canFinish && atTimeMachine)
        {
            Application.LoadLevel("Win");
        }
    }

    /// <summary>
    /// Shows the prompt, waits two seconds, then hides the linked text object.
    /// </summary>
    public IEnumerator showMessage()
    {
        Prompt.text = "you can now return to the time machine and get home";
        yield return new WaitForSeconds(2);
        text.SetActive(false);
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "Portal")
        {
            atTimeMachine = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.name == "Portal")
        {
            atTimeMachine = false;
        }
    }
}
