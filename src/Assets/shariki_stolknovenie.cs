/*
 * Handles a click on a ball's letter: a ball showing the current target pops with its parent's
 * explosion animation and a sound, while any other letter shakes, plays a quieter error sound and
 * may vibrate the device.
 */
using UnityEngine;
using UnityEngine.UI;

public class shariki_stolknovenie : MonoBehaviour {

	GameObject Canvas;
	GameObject Groop_Sharik;
	public ParticleSystem vzriv;
	public ParticleSystem salut;
	Vector3 shirina_ecrana;
	private int sluchainii_molodes;
	AudioClip[] zvuk_molodes = new AudioClip[10] ;	AudioClip zvuk_nea = new AudioClip();	AudioClip zvuk_chik = new AudioClip();

	void Start () {
		zvuk_nea = Resources.Load("molodes" + dlya_save.yazik + "/nea", typeof(AudioClip)) as AudioClip;
		zvuk_chik = Resources.Load("buh", typeof(AudioClip)) as AudioClip;
		shirina_ecrana = new Vector3 (Screen.width, Screen.height, 1);
		Groop_Sharik = GameObject.Find ("Groop_Sharik");		
		dlya_save.zvuk_molodes = Resources.Load("zvuki/molodes", typeof(AudioClip)) as AudioClip;
		Canvas = GameObject.Find ("Canvas");
	}

	void Update () {	}

	/// <summary>
	/// The sprite name is parsed as the letter index and compared with the target. A correct click
	/// counts only while dlya_save.flag_dlya_kol_lopnuvshih is true and clears it, so a further
	/// correct click does nothing until the flag is true again.
	/// </summary>
	public void najatie() {   
		if (int.Parse ((gameObject.GetComponent<Image> ().sprite as Sprite).name) == dlya_save.shariki_tsifra_zadanie) {  
			Debug.Log ("1");
			if (dlya_save.flag_dlya_kol_lopnuvshih == true) {     
				Debug.Log ("2");
				dlya_save.flag_dlya_kol_lopnuvshih = false;
				dlya_save.kol_lopnuvshih ++;			
				gameObject.GetComponentInParent<Animator> ().SetBool ("vzriv_sharika",  true);	
				Canvas.GetComponent <AudioSource>().clip = zvuk_chik; 
				Canvas.GetComponent <AudioSource>().volume = 1f; 
				Canvas.GetComponent <AudioSource>().Play();
			}
		} else {
			gameObject.GetComponentInParent<Animator> ().SetBool ("tryaska",  true);
			Canvas.GetComponent <AudioSource>().clip = zvuk_nea; 
			Canvas.GetComponent <AudioSource>().volume = 0.2f; 
			Canvas.GetComponent <AudioSource>().Play();
			if (dlya_save.vkluchatel_vibratora == false) {
				Handheld.Vibrate ();
			}
		}
	}
}
