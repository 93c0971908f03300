using UnityEngine;
using System.Collections;

public class UISplashScreen : MonoBehaviour {

    void Awake()
    {
        AdNetwork.loadAdNetwork();
    }

	// Use this for initialization
	void Start () {
        // Ads start loading in Awake. After two seconds of scaled time, the main menu opens.
        StartCoroutine(NextScene(2.0f));
        
	}
	
	// Update is called once per frame
	void Update () {
	}

    IEnumerator NextScene(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("UIMainMenu");
    }

   
}
