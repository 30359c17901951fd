/*
 * Shows a countdown of CountMax seconds on a GUIText while the hareketBolum5 component on Surucu
 * is disabled, then hides the text and enables that component again.
 */
using UnityEngine;
using System.Collections;

public class countdown : MonoBehaviour {
     
    public GUIText guiCountDown;
    public int  CountMax=4;
    public GameObject Surucu;
    private int countDown;
 
    void Start () {  
        guiCountDown.enabled = true;      
        StartCoroutine(GameStart());
    }
    void Update () {
         
    }
    IEnumerator GameStart () {
        //*** set the driving car script off ****
		hareketBolum5 drivingScript = (hareketBolum5)Surucu.GetComponent("hareketBolum5");
        drivingScript.enabled = false;
		
         
        countDown = CountMax;
        while(countDown >0)
        { 
            guiCountDown.text = countDown.ToString(); 
            // WaitForSeconds runs on scaled time, so the count stalls while Time.timeScale is 0.
            yield return new WaitForSeconds(1f);
            countDown--; 
        }
         
        guiCountDown.enabled = false;
         
        //*** set the driving car script on ****
		drivingScript.enabled = true; 
    }         
}
