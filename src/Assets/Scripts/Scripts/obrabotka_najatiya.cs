/*
 * Gates the purchase panel behind a three-second hold: najatie starts a per-second countdown and a
 * three-second timer, otjatie stops both and clears the label, and a finished timer calls
 * otkrit_pokupki on the Canvas's obrab_knopok.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class obrabotka_najatiya : MonoBehaviour {
	public Text text_taimera;
	int n;

	// Use this for initialization
	void Start () {
	
		text_taimera.text=string.Empty;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
		
	}


	
	public void najatie()
	{
		n=0;
		
		StartCoroutine("start_sekund");
		
		Debug.Log("нажали");
		
		StartCoroutine("start_taimera");
		
	}
	
	public void otjatie()
	{
		StopCoroutine("start_sekund");
		
		text_taimera.text=string.Empty;
		
		Debug.Log("отжали");
		
		StopCoroutine("start_taimera");
	}
	
	
	IEnumerator start_sekund()
	{
		
		
		text_taimera.text="Удерживайте еще "+(3-n)+" секунды".ToString();
		n+=1;
		yield return new WaitForSeconds(1f);
		// Restarting by name lets otjatie and start_taimera end the loop with StopCoroutine.
		StartCoroutine("start_sekund");
	}
	
	IEnumerator start_taimera()
	{
		
		yield return new WaitForSeconds(3f);
		StopCoroutine("start_sekund");
		text_taimera.text=string.Empty;




		GameObject.Find("Canvas").GetComponent<obrab_knopok>().otkrit_pokupki();

	}
}
