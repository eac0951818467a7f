/*
 * Resets the stored and in-memory level to 1, then calls start_bez_zadaniya, obnulenie and zadanie
 * on the Canvas's ugadaika_start, in that order.
 */
using UnityEngine;

public class udalit : MonoBehaviour {
 
	void Start () {}
	
	void Update () {}

	public void sbros () {		
		PlayerPrefs.SetInt ("Uroven_igri", 1);
		dlya_save.Uroven_igri = 1;
		GameObject.Find("Canvas").GetComponent<ugadaika_start>().start_bez_zadaniya();	
		GameObject.Find("Canvas").GetComponent<ugadaika_start>().obnulenie();
		GameObject.Find("Canvas").GetComponent<ugadaika_start>().zadanie();
	}
}
