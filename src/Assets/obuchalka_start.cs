/*
 * Drives a letter-learning screen that shows one letter sprite, a picture and its name at a time,
 * and plays the letter's sound followed by the picture's name. Start reads saved flags, lays out
 * the mode buttons, fills the picture names and picks a letter range from the saved level. It then
 * loads that range's sprites and clips from Resources and shows the first item. prav_button and
 * lev_button move the shared dlya_save.obuchalka_tsifra index with wraparound and may raise a
 * notice panel, and knopka_horoshoVnimanie closes that panel and resumes the audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class obuchalka_start : MonoBehaviour {

	public Text text_nazvanie_kartinki;
	public Text text_uchim_bukvi;
	/// <summary>
	/// Inclusive bounds of the letter indexes the arrows cycle through, set in Start from
	/// dlya_save.Uroven_igri.
	/// </summary>
	int diapazon_nachalo;
	int diapazon_kones;
	AudioSource audio_istochnik;
	public Toggle vkl_vikl_shariki;
	public Toggle vkl_vikl_polet;
	public Toggle vkl_vikl_zapominalka;
	public Toggle vkl_vikl_ugadaika;
	public Toggle vkl_vikl_pishem;
	public GameObject go1;
	public GameObject go2;
	public GameObject go4;
	public GameObject go5;
	public GameObject go6;
	GameObject Camera;
	GameObject bukva;
	GameObject image_kartinka;
	/// <summary>
	/// These arrays are indexed 1 to 28 by letter number; Start never fills index 0.
	/// </summary>
	string[] nazvanie_kartinki = new string[29];
	public Sprite[] Bukvi = new Sprite[29];
	public Sprite[] kartinka = new Sprite[29];
	public AudioClip[] zvuk_tsifri = new AudioClip[29];
	public AudioClip[] zvuk_kartinki = new AudioClip[29];
	bool obuchalka_start_Awake;
	public Toggle otkl_Vnimanie;
	/// <summary>
	/// Slots 1 to 5 hold the saved local positions of the mode buttons; index 0 is unused.
	/// </summary>
	float[] x = new float[6];
	float[] y = new float[6];


	// Use this for initialization
	public void Start () {
		
		// The flag belongs to the instance, so the log line is written only on this component's
		// first Start.
		if (obuchalka_start_Awake == false) {
			Debug.Log (Application.loadedLevelName + "Awake");
			obuchalka_start_Awake = true;
		}
		Camera = GameObject.Find ("Camera");

		// Only the stored values 111 and 100 change the widening flag; a missing key reads as 0
		// and leaves dlya_save.flag_izmenit_diapazon_tsifr as it was.
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr") == 111) {
			dlya_save.flag_izmenit_diapazon_tsifr = true;
		}
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr") == 100) {
			dlya_save.flag_izmenit_diapazon_tsifr = false;
		}

		// Positions must be read before postroit_knopki moves the buttons. Slot order is go5, go2,
		// go1, go4, go6, so slot 1 is go5's original spot.
		x[1] = go5.transform.localPosition.x;
		y[1] = go5.transform.localPosition.y;
		x[2] = go2.transform.localPosition.x;
		y[2] = go2.transform.localPosition.y;
		x[3] = go1.transform.localPosition.x;
		y[3] = go1.transform.localPosition.y;
		x[4] = go4.transform.localPosition.x;
		y[4] = go4.transform.localPosition.y;
		x[5] = go6.transform.localPosition.x;
		y[5] = go6.transform.localPosition.y;

	
		postroit_knopki ();


		if (dlya_save.flag_vikl_polet == true) {
			vkl_vikl_polet.isOn = true;
		
		} else {
			vkl_vikl_polet.isOn = false;
		}

		if (dlya_save.flag_vikl_pishem == true) {
			vkl_vikl_pishem.isOn = true;

		} else {
			vkl_vikl_pishem.isOn = false;
		}

		if (dlya_save.flag_vikl_shariki == true) {
			vkl_vikl_shariki.isOn = true;

		} else {
			vkl_vikl_shariki.isOn = false;
		}


		if (dlya_save.flag_vikl_ugadaika== true) {
			vkl_vikl_ugadaika.isOn = true;
	
		} else {
			vkl_vikl_ugadaika.isOn = false;
		}

		if (dlya_save.flag_vikl_zapominalka== true) {
			vkl_vikl_zapominalka.isOn = true;
	

		} else {
			vkl_vikl_zapominalka.isOn = false;
		}


		

		// Picture names for letters 1 to 28, passed through ArabicFixer.Fix before they are shown
		// in a Text.
		nazvanie_kartinki [1] = ArabicFixer.Fix ("أسد", false, false);
		nazvanie_kartinki [2] = ArabicFixer.Fix ("بَطّة", false, false);
		nazvanie_kartinki [3] = ArabicFixer.Fix ("تفّاحة", false, false);
		nazvanie_kartinki [4] = ArabicFixer.Fix ("ثعلب", false, false);
		nazvanie_kartinki [5] = ArabicFixer.Fix ("جمل", false, false);
		nazvanie_kartinki [6] = ArabicFixer.Fix ("حصان", false, false);
		nazvanie_kartinki [7] = ArabicFixer.Fix ("خبز", false, false);
		nazvanie_kartinki [8] = ArabicFixer.Fix ("ديك", false, false);
		nazvanie_kartinki [9] = ArabicFixer.Fix ("ذهب", false, false);
		nazvanie_kartinki [10] = ArabicFixer.Fix ("ريشة", false, false);
		nazvanie_kartinki [11] = ArabicFixer.Fix ("زرافة", false, false);
		nazvanie_kartinki [12] = ArabicFixer.Fix ("ساعة", false, false);
		nazvanie_kartinki [13] = ArabicFixer.Fix ("شمس", false, false);
		nazvanie_kartinki [14] = ArabicFixer.Fix ("صورة", false, false);
		nazvanie_kartinki [15] = ArabicFixer.Fix ("ضفدع", false, false);
		nazvanie_kartinki [16] = ArabicFixer.Fix ("طائرة", false, false);
		nazvanie_kartinki [17] = ArabicFixer.Fix ("ظرف", false, false);
		nazvanie_kartinki [18] =  ArabicFixer.Fix ("عنب", false, false);
		nazvanie_kartinki [19] = ArabicFixer.Fix ("غزال", false, false);
		nazvanie_kartinki [20] = ArabicFixer.Fix ("فيل", false, false);
		nazvanie_kartinki [21] = ArabicFixer.Fix ("قمر", false, false);
		nazvanie_kartinki [22] = ArabicFixer.Fix ("كلب", false, false);
		nazvanie_kartinki [23] = ArabicFixer.Fix ("ليمون", false, false);
		nazvanie_kartinki [24] = ArabicFixer.Fix ("مقص", false, false);
		nazvanie_kartinki [25] = ArabicFixer.Fix ("نظارة", false, false);
		nazvanie_kartinki [26] = ArabicFixer.Fix ("هرة", false, false);
		nazvanie_kartinki [27] = ArabicFixer.Fix ("وردة", false, false);
		nazvanie_kartinki [28] = ArabicFixer.Fix ("يد", false, false);


		bukva = GameObject.Find ("Tsifra");
		Camera = GameObject.Find ("Camera");
		audio_istochnik = Camera.GetComponent<AudioSource> ();
		image_kartinka = GameObject.Find ("Image_kartinka");
	

		// Each level sets a fixed inclusive range and starts on its first letter: 1 gives 1-3, 2
		// gives 4-7, 3 gives 8-11, and so on up to 24-28. Any level of 7 or more is clamped to 7.
		dlya_save.obuchalka_tsifra = 1;
		if (dlya_save.Uroven_igri == 1) {
			text_uchim_bukvi.text = ArabicFixer.Fix ("ا ب ت", false, false);
			dlya_save.obuchalka_tsifra = 1;
			diapazon_nachalo = 1;
			diapazon_kones = 3;
		}
		if (dlya_save.Uroven_igri == 2) {
			text_uchim_bukvi.text = ArabicFixer.Fix ("ث ج ح خ", false, false);
			dlya_save.obuchalka_tsifra = 4;
			diapazon_kones = 7;
			diapazon_nachalo = 4;
		}
		if (dlya_save.Uroven_igri == 3) {
			text_uchim_bukvi.text = ArabicFixer.Fix ("د ذ ر ز", false, false);
			dlya_save.obuchalka_tsifra = 8;
			diapazon_kones = 11;
			diapazon_nachalo = 8;
		}
		if (dlya_save.Uroven_igri == 4) {
			text_uchim_bukvi.text =ArabicFixer.Fix ("س ش ص ض", false, false);
			dlya_save.obuchalka_tsifra = 12;
			diapazon_kones = 15;
			diapazon_nachalo = 12;
		}
		if (dlya_save.Uroven_igri == 5) {
			text_uchim_bukvi.text = ArabicFixer.Fix ("ط ظ ع غ", false, false);
			dlya_save.obuchalka_tsifra = 16;
			diapazon_kones = 19;
			diapazon_nachalo = 16;
		}
		if (dlya_save.Uroven_igri == 6) {
			text_uchim_bukvi.text = ArabicFixer.Fix ("ف ق ك ل", false, false);
			dlya_save.obuchalka_tsifra = 20;
			diapazon_kones = 23;
			diapazon_nachalo = 20;
		}
		if (dlya_save.Uroven_igri >= 7) {
			dlya_save.Uroven_igri = 7;
			text_uchim_bukvi.text = ArabicFixer.Fix ("م ن ه و ي", false, false);
			dlya_save.obuchalka_tsifra = 24;
			diapazon_kones = 28;
			diapazon_nachalo = 24;
		}
		// Widening keeps the level's end but resets the start to 1, while obuchalka_tsifra stays
		// on the level's first letter; for example, level 3 cycles 1 to 11 but opens on 8. The
		// caption then shows the first letter, a dash and the level's last letters.
		if (dlya_save.flag_izmenit_diapazon_tsifr == true) {
			diapazon_nachalo = 1;

			if (dlya_save.Uroven_igri == 1) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا ب ت", false, false);
			}
			if (dlya_save.Uroven_igri == 2) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ج ح خ", false, false);
			}
			if (dlya_save.Uroven_igri == 3) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ذ ر ز", false, false);
			}
			if (dlya_save.Uroven_igri == 4) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ش ص ض", false, false);
			}
			if (dlya_save.Uroven_igri == 5) {
			
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ظ ع غ", false, false);
			}
			if (dlya_save.Uroven_igri == 6) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ق ك ل", false, false);
			}
			if (dlya_save.Uroven_igri == 7) {
			
					text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ه و ي", false, false);
			}
		}


		// Only indexes inside the chosen range are loaded, from Resources paths named by the index
		// number, such as Bukvi/5. Entries outside the range keep whatever the inspector assigned.
		for (int ds = diapazon_nachalo; ds <= diapazon_kones; ds++) {
			zvuk_tsifri [ds] = Resources.Load ("zvuki_tsifr_rus/" + ds, typeof(AudioClip)) as AudioClip;
			zvuk_kartinki [ds] = Resources.Load ("nazvaniya_kartinok/" + ds, typeof(AudioClip)) as AudioClip;


			Bukvi [ds] = Resources.Load ("Bukvi/" + ds, typeof(Sprite)) as Sprite;
			kartinka [ds] = Resources.Load ("kartinki/" + ds, typeof(Sprite)) as Sprite;
		}




		bukva.GetComponent<Image> ().sprite = Bukvi [dlya_save.obuchalka_tsifra];
		text_nazvanie_kartinki.text = nazvanie_kartinki [dlya_save.obuchalka_tsifra];
		image_kartinka.GetComponent<Image> ().sprite = kartinka [dlya_save.obuchalka_tsifra];

		// Starts the letter-then-picture sound sequence for the first item shown.
		StartCoroutine (okonchanie_audio (dlya_save.obuchalka_tsifra));
	}
	
	// Update is called once per frame
	void Update () {
		
		

	}

	/// <summary>
	/// Advances with wraparound: at the range end it returns to the start and raises PanelVnimanie
	/// unless the notice was turned off. For example, in range 4-7, 7 goes to 4.
	/// </summary>
	public void prav_button(){
		if (dlya_save.obuchalka_tsifra == diapazon_kones) {
			if (dlya_save.flag_dlya_otkl_Vnimanie == false) {
				GameObject.Find ("PanelVnimanie").GetComponent<Animator> ().SetBool ("Vihod", true);
			} 
			dlya_save.obuchalka_tsifra = diapazon_nachalo;
		} else {
			dlya_save.obuchalka_tsifra++;
		}
		// Stopping the source and all coroutines first keeps a pending okonchanie_audio from
		// switching to the previous item's picture clip once its wait ends.
		Camera.GetComponent<AudioSource> ().Stop ();
		StopAllCoroutines ();
	
		bukva.GetComponent<Image> ().sprite = Bukvi [dlya_save.obuchalka_tsifra];
		image_kartinka.GetComponent<Image> ().sprite = kartinka [dlya_save.obuchalka_tsifra];
		text_nazvanie_kartinki.text = nazvanie_kartinki [dlya_save.obuchalka_tsifra];
		// Sound starts only while the notice panel is not up; knopka_horoshoVnimanie starts it
		// after the panel closes.
		if (GameObject.Find ("PanelVnimanie").GetComponent<Animator> ().GetBool ("Vihod") == false) {
			StartCoroutine (okonchanie_audio (dlya_save.obuchalka_tsifra));
		}
	}

	/// <summary>
	/// Mirror of prav_button: at the range start it wraps to the end, so in range 4-7, 4 goes to 7.
	/// </summary>
	public void lev_button(){
		if (dlya_save.obuchalka_tsifra == diapazon_nachalo) {
			if (dlya_save.flag_dlya_otkl_Vnimanie == false) {
				GameObject.Find ("PanelVnimanie").GetComponent<Animator> ().SetBool ("Vihod", true);
			} 
			dlya_save.obuchalka_tsifra = diapazon_kones;


		} else {
			dlya_save.obuchalka_tsifra--;
		}
		Camera.GetComponent<AudioSource> ().Stop ();
		StopAllCoroutines ();
		bukva.GetComponent<Image> ().sprite = Bukvi [dlya_save.obuchalka_tsifra];
		image_kartinka.GetComponent<Image> ().sprite = kartinka [dlya_save.obuchalka_tsifra];
		text_nazvanie_kartinki.text = nazvanie_kartinki [dlya_save.obuchalka_tsifra];
		if (GameObject.Find ("PanelVnimanie").GetComponent<Animator> ().GetBool ("Vihod") == false) {
			StartCoroutine (okonchanie_audio (dlya_save.obuchalka_tsifra));
		}
	}


	/// <summary>
	/// With the toggle on, the choice is saved to PlayerPrefs under otkl_Vnimanie and to dlya_save,
	/// so later wraps skip the panel. The panel is then hidden and the current item's sound
	/// restarts.
	/// </summary>
	public void  knopka_horoshoVnimanie(){
		if (otkl_Vnimanie.isOn) {
			PlayerPrefs.SetInt ("otkl_Vnimanie", 1);
			dlya_save.flag_dlya_otkl_Vnimanie = true;
		}
		GameObject.Find ("PanelVnimanie").GetComponent<Animator> ().SetBool ("Vihod", false);
		StartCoroutine (okonchanie_audio (dlya_save.obuchalka_tsifra));
	}


	/// <summary>
	/// Replaces the clip on the camera's AudioSource and plays the picture name for the current
	/// index.
	/// </summary>
	public void skazat_kartinku(){
		Camera.GetComponent<AudioSource> ().clip = zvuk_kartinki [dlya_save.obuchalka_tsifra];
		Camera.GetComponent<AudioSource> ().Play ();
	}


	/// <summary>
	/// Plays only the letter sound for the current index on the same shared AudioSource.
	/// </summary>
	public void skazat_zvuk_tsifri(){
		Camera.GetComponent<AudioSource> ().clip = zvuk_tsifri [dlya_save.obuchalka_tsifra];
		Camera.GetComponent<AudioSource> ().Play ();
	}



	/// <summary>
	/// Plays the letter clip and waits for its length, read through audio_istochnik, which is the
	/// same camera AudioSource fetched in Start. It then plays the picture-name clip for the same
	/// index s.
	/// </summary>
	IEnumerator  okonchanie_audio(int s){
		Camera.GetComponent<AudioSource> ().clip = zvuk_tsifri [s];
		Camera.GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (audio_istochnik.clip.length);
		Camera.GetComponent<AudioSource> ().clip = zvuk_kartinki [s];
		Camera.GetComponent<AudioSource> ().Play ();

	}


	/// <summary>
	/// Moves each mode button whose disable flag is false into the next free slot, in the order
	/// go1, go2, go4, go5, go6, so hidden buttons leave no gaps. Each toggle is set on exactly when
	/// its mode is disabled. For example, with go1 and go2 disabled, go4 takes slot 1 (go5's saved
	/// spot), go5 takes slot 2 and go6 takes slot 3.
	/// </summary>
	public void postroit_knopki(){//если не поставлены галочки на режимах, то кнопки появляются

		// a is the next free slot and advances only for shown buttons, so any index it supplies
		// stays within 1 to 5.
		int a = 1;
		if (dlya_save.flag_vikl_polet == true) {
			go1.SetActive (false);
			vkl_vikl_polet.isOn = true;
		} else {


			go1.SetActive (true);
			go1.transform.localPosition = new Vector3 (x[a], y[a], 1);
			a = a + 1;
			vkl_vikl_polet.isOn = false;
		}

		if (dlya_save.flag_vikl_shariki == true) {
			go2.SetActive (false);
			vkl_vikl_shariki.isOn = true;
		} else {
			go2.SetActive (true);
			go2.transform.localPosition = new Vector3 (x[a], y[a], 1);
			a = a + 1;
			vkl_vikl_shariki.isOn = false;
		}

		if (dlya_save.flag_vikl_ugadaika == true) {
			go4.SetActive (false);
			vkl_vikl_ugadaika.isOn = true;
		} else {
			go4.SetActive (true);
			go4.transform.localPosition = new Vector3 (x[a], y[a], 1);
			a = a + 1;
			vkl_vikl_ugadaika.isOn = false;
		}

		if (dlya_save.flag_vikl_zapominalka == true) {
			go5.SetActive (false);
			vkl_vikl_zapominalka.isOn = true;
		} else {
			go5.SetActive (true);
			go5.transform.localPosition =  new Vector3 (x[a], y[a], 1);
			a = a + 1; 
			vkl_vikl_zapominalka.isOn = false;
		}

		if (dlya_save.flag_vikl_pishem == true) {
			go6.SetActive (false);
			vkl_vikl_pishem.isOn = true;
		} else {
			
			go6.SetActive (true);
			go6.transform.localPosition = new Vector3 (x[a], y[a], 1);
			a = a + 1;
			vkl_vikl_pishem.isOn = false;
		}



	}


}
