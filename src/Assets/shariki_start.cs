/*
 * Runs a letter-popping round. Start loads sounds and balloon sprites, then reads settings and the
 * saved level from dlya_save to choose a range of letter indices. It lays out the menu buttons and
 * calls novoe_zadanie, which spawns twenty balls under this transform, each with a random colour
 * and a letter from the range. novoe_zadanie then picks one ball's letter as the target,
 * rebalances so exactly seven balls show it, and voices the prompt. Clicks go to
 * shariki_stolknovenie on each ball's child, and unichtoj_vse_shariki ends the round and starts
 * the next after a delay chosen by flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using ArabicSupport;  

public class shariki_start : MonoBehaviour {

	private int sluch_prov;
	public GameObject prefab_sharika;
	/// <summary>
	/// Number of balls per round; clon_sharika is sized from it, and novoe_zadanie's fixed
	/// positions and five-way velocity loop assume it is 20, a multiple of five.
	/// </summary>
	public static int kol_sharikov_statik = 20; 
	/// <summary>
	/// Highest letter index; the letter arrays are sized kol_bukv + 1 so that indices 1..kol_bukv
	/// address letters directly.
	/// </summary>
	private static int kol_bukv = 28; 
	public int kol_sharikov = kol_sharikov_statik; 
	public AudioClip[] zvuk_tsifri = new AudioClip[kol_bukv + 1];
	GameObject Groop_Sharik;  
	public GameObject sin;
	GameObject go;	
	GameObject zadanie;	
	private int sluchain;
	private int sluchainii_molodes;
	AudioClip[] zvuk_molodes = new AudioClip[10] ;
	public Sprite[] Bukvi = new Sprite[kol_bukv + 1];
	Sprite jeltii_sharik = new Sprite();
	Sprite zelenii_sharik = new Sprite();
	Sprite sinii_sharik = new Sprite();
	Sprite krasnii_sharik = new Sprite();
	private Vector3 positsiya = new Vector3(1, 1, 1);
	AudioClip zvuk_naidi = new AudioClip();
	public Color32[] tsvet_dlya_bukvi = new Color32[kol_bukv + 1];
	public AudioClip[] zvuk_kartinki = new AudioClip[kol_bukv + 1];		
	private int i;
	public GameObject go1;   
	public GameObject go5;
	public GameObject go3;
	public GameObject go4;
	public GameObject go6;
	public Toggle vkl_vikl_polet;	
	public Toggle vkl_vikl_zapominalka;	
	public Toggle vkl_vikl_ugadaika;	
	public Toggle vkl_vikl_pishem;	
	public Toggle vkl_vikl_obuchalku;	
	AudioSource audio_istochnik;
	public Text text_uchim_bukvi;	
	private int diapazon_nachalo;
	private int diapazon_kones;
	/// <summary>
	/// Saved local positions of the five menu buttons in slots 1..5, read in Start before
	/// postroit_knopki moves any button.
	/// </summary>
	float[] x = new float[6];
	float[] y = new float[6];		
	/// <summary>
	/// Round start mode read by novoe_zadanie: 1 delays spawning by two seconds through Pauza,
	/// which resets it to 0; 0 spawns at once.
	/// </summary>
	public int flag;	
	private GameObject Canvas;	
	/// <summary>
	/// Start converts this from degrees to radians, so the default 360 becomes about 6.283.
	/// </summary>
	public float Angle = 360f;	
	/// <summary>
	/// Live ball objects, filled in slots 1..kol_sharikov by novoe_zadanie.
	/// </summary>
	public GameObject[] clon_sharika = new GameObject[kol_sharikov_statik + 1];	
	/// <summary>
	/// How many current balls show the target letter, used while rebalancing in novoe_zadanie.
	/// </summary>
	int kol_sovpad_tsifr;				
	/// <summary>
	/// Guards the one-time asset loads at the top of Start, so later calls to Start skip them but
	/// still rebuild the round.
	/// </summary>
	bool shariki_start_Awake;

	public void Start () {
		if (!shariki_start_Awake) {
			shariki_start_Awake = true;

		zvuk_molodes[0] = Resources.Load("molodes" + dlya_save.yazik + "/molodes0", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[1] = Resources.Load("molodes" + dlya_save.yazik + "/molodes1", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[2] = Resources.Load("molodes" + dlya_save.yazik + "/molodes2", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[3] = Resources.Load("molodes" + dlya_save.yazik + "/molodes3", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[4] = Resources.Load("molodes" + dlya_save.yazik + "/molodes4", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[5] = Resources.Load("molodes" + dlya_save.yazik + "/molodes5", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[6] = Resources.Load("molodes" + dlya_save.yazik + "/molodes6", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[7] = Resources.Load("molodes" + dlya_save.yazik + "/molodes7", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[8] = Resources.Load("molodes" + dlya_save.yazik + "/molodes8", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[9] = Resources.Load("molodes" + dlya_save.yazik + "/molodes9", typeof(AudioClip)) as AudioClip;

		jeltii_sharik = Resources.Load("jeltii", typeof(Sprite)) as Sprite;
		krasnii_sharik = Resources.Load("krasnii", typeof(Sprite)) as Sprite;
		zelenii_sharik = Resources.Load("zelenii", typeof(Sprite)) as Sprite;
		sinii_sharik = Resources.Load("sinii", typeof(Sprite)) as Sprite;		
	}

		// Removes balls left from a previous round before the settings are reapplied.
		for (int i = 0; i <= kol_sharikov; i++) {
			Object.DestroyObject(clon_sharika [i]);
		}

		// A stored 111 turns the widened letter range on and 100 turns it off; any other value,
		// including 0 for a missing key, keeps the current dlya_save setting.
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr") == 111) {
			dlya_save.flag_izmenit_diapazon_tsifr = true;
		} 
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr") == 100) {   
			dlya_save.flag_izmenit_diapazon_tsifr = false;
		} 

		// Slots are filled from go3, go5, go1, go4, go6 in that order, and postroit_knopki hands
		// them out to the visible buttons in its own order; this must run before postroit_knopki
		// moves them.
		x [1] = go3.transform.localPosition.x; 
		y [1] = go3.transform.localPosition.y; 
		x [2] = go5.transform.localPosition.x; 
		y [2] = go5.transform.localPosition.y; 
		x [3] = go1.transform.localPosition.x; 
		y [3] = go1.transform.localPosition.y; 
		x [4] = go4.transform.localPosition.x; 
		y [4] = go4.transform.localPosition.y; 
		x [5] = go6.transform.localPosition.x; 
		y [5] = go6.transform.localPosition.y;

		postroit_knopki ();
		if (dlya_save.flag_vikl_obuchalki) {
			vkl_vikl_obuchalku.isOn = true;
		} else {
			vkl_vikl_obuchalku.isOn = false;
		}
		if (dlya_save.flag_vikl_polet) {
			vkl_vikl_polet.isOn = true;
		} else {
			vkl_vikl_polet.isOn = false;
		}
		if (dlya_save.flag_vikl_pishem) {
			vkl_vikl_pishem.isOn = true;
		} else {
			vkl_vikl_pishem.isOn = false;
		}
		if (dlya_save.flag_vikl_ugadaika) {
			vkl_vikl_ugadaika.isOn = true;
		} else {
			vkl_vikl_ugadaika.isOn = false;
		}
		if (dlya_save.flag_vikl_zapominalka) {
			vkl_vikl_zapominalka.isOn = true;
		} else {
			vkl_vikl_zapominalka.isOn = false;
		}

		// Each level maps to a block of letter indices and a label: level 1 uses 1..3, level 2
		// uses 4..7, then blocks of four up to level 6 at 20..23; a level below 1 matches no
		// branch and keeps the previous range.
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
			text_uchim_bukvi.text = ArabicFixer.Fix("د ذ ر ز", false, false);
			dlya_save.obuchalka_tsifra = 8;
			diapazon_kones = 11;
			diapazon_nachalo = 8;
		}

		if (dlya_save.Uroven_igri == 4) {
			text_uchim_bukvi.text = ArabicFixer.Fix ("س ش ص ض", false, false);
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
			text_uchim_bukvi.text = ArabicFixer.Fix("ف ق ك ل", false, false);
			dlya_save.obuchalka_tsifra = 20;
			diapazon_kones = 23;
			diapazon_nachalo = 20;
		}

		// Levels above 7 are clamped to 7, which covers the last block, 24..kol_bukv, that is
		// 24..28.
		if (dlya_save.Uroven_igri >= 7) {			 
			dlya_save.Uroven_igri = 7; 
			text_uchim_bukvi.text = ArabicFixer.Fix("م ن ه و ي", false, false);
			dlya_save.obuchalka_tsifra = 24;
			diapazon_kones = kol_bukv;
			diapazon_nachalo = 24;
		}
		// In widened mode the range starts at 1 but keeps the level's end, so level 3 draws from
		// 1..11; the label shows the first letter, a dash, then the level's last letters.
		if (dlya_save.flag_izmenit_diapazon_tsifr == true) {
			diapazon_nachalo = 1;
			if (dlya_save.Uroven_igri == 1) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا ب ت", false, false);
			}		
			if (dlya_save.Uroven_igri == 2) {		
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ج ح خ", false, false);
			}
			if (dlya_save.Uroven_igri == 3) {			
				text_uchim_bukvi.text = ArabicFixer.Fix("ا - ذ ر ز", false, false);
			}
			if (dlya_save.Uroven_igri == 4) {
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ش ص ض", false, false);
			}
			if (dlya_save.Uroven_igri == 5) {		 
				text_uchim_bukvi.text = ArabicFixer.Fix ("ا - ظ ع غ", false, false);
			}			
			if (dlya_save.Uroven_igri == 6) {				
				text_uchim_bukvi.text = ArabicFixer.Fix("ا - ق ك ل", false, false);
			}
			if (dlya_save.Uroven_igri == 7) {				
				text_uchim_bukvi.text = ArabicFixer.Fix("ا - ه و ي", false, false);
			}
		}
 
		// Objects are found by name; audio_istochnik must be set before novoe_zadanie runs,
		// because okonchanie_audio reads its clip length.
		Groop_Sharik = GameObject.Find ("Groop_Sharik");  
		Canvas = GameObject.Find ("Canvas");
		audio_istochnik = Canvas.GetComponent <AudioSource>();
	
		// Only the current range is loaded, so sound and sprite slots outside it keep whatever
		// they held; each resource file is named by its index.
		for (int i = diapazon_nachalo; i <= diapazon_kones; i++) {
			zvuk_tsifri [i] = Resources.Load ("zvuki_tsifr_rus/"+ i, typeof(AudioClip)) as AudioClip;
			Bukvi [i] = Resources.Load ("Bukvi/" + i, typeof(Sprite)) as Sprite;		
		}		
		zvuk_molodes[0] = Resources.Load("molodes" + dlya_save.yazik + "/molodes0", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[1] = Resources.Load("molodes" + dlya_save.yazik + "/molodes1", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[2] = Resources.Load("molodes" + dlya_save.yazik + "/molodes2", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[3] = Resources.Load("molodes" + dlya_save.yazik + "/molodes3", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[4] = Resources.Load("molodes" + dlya_save.yazik + "/molodes4", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[5] = Resources.Load("molodes" + dlya_save.yazik + "/molodes5", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[6] = Resources.Load("molodes" + dlya_save.yazik + "/molodes6", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[7] = Resources.Load("molodes" + dlya_save.yazik + "/molodes7", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[8] = Resources.Load("molodes" + dlya_save.yazik + "/molodes8", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[9] = Resources.Load("molodes" + dlya_save.yazik + "/molodes9", typeof(AudioClip)) as AudioClip;
		zvuk_naidi = Resources.Load("naidi", typeof(AudioClip)) as AudioClip;
		jeltii_sharik = Resources.Load("jeltii", typeof(Sprite)) as Sprite;
		krasnii_sharik = Resources.Load("krasnii", typeof(Sprite)) as Sprite;
		sinii_sharik = Resources.Load("sinii", typeof(Sprite)) as Sprite;
		zelenii_sharik = Resources.Load("zelenii", typeof(Sprite)) as Sprite;	
		// Resets the popped-ball count for the new round.
		dlya_save.kol_lopnuvshih = 0;
		Angle = Angle * Mathf.PI / 180;
		zadanie = GameObject.Find("zvezda");
		novoe_zadanie ();
	}

	void Update () {	}

	/// <summary>
	/// With flag 1 it only zeroes the match count and schedules Pauza, which calls back here with
	/// flag 0 after two seconds; with flag 0 it spawns, places and launches the balls, picks the
	/// target, rebalances and voices the prompt. dlya_save.flag_dlya_unichtoj_sharika is set true
	/// on both paths.
	/// </summary>
	public void novoe_zadanie() {
		if (flag == 1) {		
			kol_sovpad_tsifr = 0;
			StartCoroutine (Pauza ());
		}
		if (flag == 0) {
			// Every ball spawns at this object's position and is reparented without keeping its
			// world position, then moved to a fixed local spot below.
			Vector3 ii = transform.position;
		kol_sovpad_tsifr = 0;
		for (int t1 = 1; t1 <= kol_sharikov; t1++) {
			// Integer Random.Range excludes its maximum, so adding 1 makes diapazon_kones
			// reachable: range 1..3 yields 1, 2 or 3.
			sluchain = Random.Range (diapazon_nachalo, diapazon_kones + 1);	
			clon_sharika[t1] = Instantiate(prefab_sharika, ii, transform.rotation) as GameObject;
			clon_sharika[t1].transform.SetParent(transform, false);

			// A per-iteration copy is captured because a for-loop variable is shared by all its
			// lambdas; capturing t1 would make every click read its final value, kol_sharikov + 1.
			GameObject zelka = clon_sharika[t1];
			clon_sharika[t1].transform.GetChild (0).GetComponent<Button> ().onClick.AddListener (() => zelka.transform.GetChild (0).GetComponent<shariki_stolknovenie> ().najatie());

			// Range(1, 5) yields 1 to 4, one case per balloon colour.
			switch (Random.Range (1, 5)) {     
			case 1: 
				clon_sharika [t1].GetComponent<Image> ().sprite = krasnii_sharik;			
				break;
			case 2:
				clon_sharika [t1].GetComponent<Image> ().sprite = jeltii_sharik;			
				break;
			case 3:
				clon_sharika [t1].GetComponent<Image> ().sprite = zelenii_sharik;			
				break;
			case 4:
				clon_sharika [t1].GetComponent<Image> ().sprite = sinii_sharik;			
				break;
					}
			// The child image holds the letter; its numeric sprite name is what clicks and the
			// counts below compare, and shariki_vibor_tsifri keeps the same index per ball.
			clon_sharika[t1].transform.GetChild (0).GetComponent<Image> ().sprite = Bukvi[sluchain];
			dlya_save.shariki_vibor_tsifri [t1] = sluchain;
			}	

		// Fixed layout for exactly twenty balls, indices 1..20.
		clon_sharika[1].transform.localPosition = new Vector3(159f, -7f, 0f); 
		clon_sharika[2].transform.localPosition = new Vector3(-483f, -116f, 0f);
		clon_sharika[3].transform.localPosition = new Vector3(-61f, -30f, 0f);
		clon_sharika[4].transform.localPosition = new Vector3(349f, -146f, 0f);
		clon_sharika[5].transform.localPosition = new Vector3(636f, -477f, 0f);
		clon_sharika[6].transform.localPosition = new Vector3(74f, -257f, 0f);
		clon_sharika[7].transform.localPosition = new Vector3(-272f, -45f, 0f);
		clon_sharika[8].transform.localPosition = new Vector3(-817f, -286f, 0f);
		clon_sharika[9].transform.localPosition = new Vector3(601f, -154f, 0f);
		clon_sharika[10].transform.localPosition = new Vector3(-327f, -444f, 0f);
		clon_sharika[11].transform.localPosition = new Vector3(-72f, -465f, 0f);
		clon_sharika[12].transform.localPosition = new Vector3(175f, -465f, 0f);
		clon_sharika[13].transform.localPosition = new Vector3(413f, -479f, 0f);
		clon_sharika[14].transform.localPosition = new Vector3(337f, 172f, 0f);
		clon_sharika[15].transform.localPosition = new Vector3(603f, 172f, 0f);
		clon_sharika[16].transform.localPosition = new Vector3(-571f, -444f, 0f);
		clon_sharika[17].transform.localPosition = new Vector3(-308f, 253f, 0f);
		clon_sharika[18].transform.localPosition = new Vector3(-697f, -29f, 0f);
		clon_sharika[19].transform.localPosition = new Vector3(-551f, 270f, 0f);
		clon_sharika[20].transform.localPosition = new Vector3(-797f, 275f, 0f);


		// Steps by five and sets five directions per group, so kol_sharikov must be a multiple of
		// five to stay inside the array: balls 1, 6, 11 and 16 move diagonally, and the next four
		// in each group move down, left, right and up.
		for (int i = 1; i <= kol_sharikov; i = i + 5) {
			clon_sharika [i].GetComponent<Rigidbody2D>().velocity = Vector2.one * 10;
			clon_sharika [i + 1].GetComponent<Rigidbody2D>().velocity = Vector2.down * 10;
			clon_sharika [i + 2].GetComponent<Rigidbody2D>().velocity = Vector2.left * 10;
			clon_sharika [i + 3].GetComponent<Rigidbody2D>().velocity = Vector2.right * 10;
			clon_sharika [i + 4].GetComponent<Rigidbody2D>().velocity = Vector2.up * 10;
		}		 	
		// The target is taken from a random ball, so at least one ball already shows it before
		// balancing.
		sluchain = Random.Range (1, kol_sharikov + 1);
		dlya_save.shariki_tsifra_zadanie = dlya_save.shariki_vibor_tsifri [sluchain];
		StartCoroutine(okonchanie_audio(dlya_save.shariki_tsifra_zadanie));
		zadanie.GetComponent<Image>().sprite = Bukvi[dlya_save.shariki_vibor_tsifri[sluchain]];

		// Counting parses each ball's letter sprite name as an int, relying on the sprites loaded
		// from Bukvi/ being named by their index.
		for (int m = 1; m <= kol_sharikov; m++) { 
			if (dlya_save.shariki_tsifra_zadanie == int.Parse ((clon_sharika [m].transform.GetChild (0).GetComponent<Image> ().sprite as Sprite).name)) {
				kol_sovpad_tsifr++;
			}
		}
		// Tops up to seven: with 3 matches, 4 balls not showing the target are picked at random
		// and switched to it, each with a fresh colour and a matching shariki_vibor_tsifri entry.
		if (kol_sovpad_tsifr <= 6) {
			for (int xz = 1; xz <= 7 - kol_sovpad_tsifr; xz++) {
				do {
					i = Random.Range (1, kol_sharikov);
				} while (dlya_save.shariki_tsifra_zadanie == int.Parse ((clon_sharika [i].transform.GetChild (0).GetComponent<Image> ().sprite as Sprite).name));
				clon_sharika [i].transform.GetChild (0).GetComponent<Image> ().sprite = Bukvi [dlya_save.shariki_tsifra_zadanie];
				sluch_prov = dlya_save.shariki_tsifra_zadanie;
					switch (Random.Range (1, 5)) {
					case 1: 
						clon_sharika [i].GetComponent<Image> ().sprite = krasnii_sharik;			
						break;
					case 2:
						clon_sharika [i].GetComponent<Image> ().sprite = jeltii_sharik;			
						break;
					case 3:
						clon_sharika [i].GetComponent<Image> ().sprite = zelenii_sharik;			
						break;
					case 4:
						clon_sharika [i].GetComponent<Image> ().sprite = sinii_sharik;			
						break;
						}
				dlya_save.shariki_vibor_tsifri [i] = dlya_save.shariki_tsifra_zadanie;	 
			}
		}
			
		// Recounts after topping up; if the random spawn produced more than seven matches, the
		// extras are removed below.
		kol_sovpad_tsifr = 0;
			for (int m = 1; m <= kol_sharikov; m++) {
				if (dlya_save.shariki_tsifra_zadanie == int.Parse ((clon_sharika [m].transform.GetChild (0).GetComponent<Image> ().sprite as Sprite).name)) {
					kol_sovpad_tsifr++;
				}
			}
		// Each pass finds the lowest-index ball still showing the target and gives it another
		// letter from the range and a new colour, so 9 matches lose their first two and end at
		// seven.
		if (kol_sovpad_tsifr > 7) {
				for (int xz = 1; xz <= kol_sovpad_tsifr - 7; xz++) {
					int qq = 0;
					do {
						qq++;
					} while (dlya_save.shariki_tsifra_zadanie != int.Parse ((clon_sharika [qq].transform.GetChild (0).GetComponent<Image> ().sprite as Sprite).name));
					// This local hides the sluchain field; the draw repeats until it differs from
					// the target.
					int sluchain;
					do {
						sluchain = Random.Range (diapazon_nachalo, diapazon_kones + 1);	
					} while (sluchain == dlya_save.shariki_tsifra_zadanie);
					switch (Random.Range (1, 5)) {
					case 1: 
						clon_sharika [qq].GetComponent<Image> ().sprite = krasnii_sharik;			
						break;
					case 2:
						clon_sharika [qq].GetComponent<Image> ().sprite = jeltii_sharik;			
						break;
					case 3:
						clon_sharika [qq].GetComponent<Image> ().sprite = zelenii_sharik;			
						break;
					case 4:
						clon_sharika [qq].GetComponent<Image> ().sprite = sinii_sharik;			
						break;
					}
					clon_sharika [qq].transform.GetChild (0).GetComponent<Image> ().sprite = Bukvi [sluchain];
					dlya_save.shariki_vibor_tsifri [qq] = sluchain;
				}
			}
	}  
	dlya_save.flag_dlya_unichtoj_sharika = true;		
	}
	/// <summary>
	/// Two-second delay for rounds started with flag 1; clearing flag before calling back makes
	/// novoe_zadanie take the spawning branch.
	/// </summary>
	IEnumerator Pauza()
	{
		yield return new WaitForSeconds(2f);
		flag = 0;
		novoe_zadanie ();
	}


	/// <summary>
	/// Ends the round; the work runs one second later in Pauza2.
	/// </summary>
	public void unichtoj_vse_shariki(){
		StartCoroutine(Pauza2());
	}
	/// <summary>
	/// Plays one of the ten praise clips at full volume and resets the popped count. It then sets
	/// flag to 1 on the shariki_start found on Groop_Sharik, destroys that instance's balls and
	/// calls sal.salutik, so the round it then requests appears two seconds later.
	/// </summary>
	IEnumerator Pauza2()
	{
		yield return new WaitForSeconds(1f);
		sluchainii_molodes = Random.Range(0, 10);
		Canvas.GetComponent <AudioSource>().clip = zvuk_molodes[sluchainii_molodes]; 
		Canvas.GetComponent <AudioSource>().volume = 1f; 
		Canvas.GetComponent <AudioSource>().Play();
		dlya_save.kol_lopnuvshih = 0;
		Groop_Sharik.GetComponent <shariki_start>().flag = 1;
		for (int i = 1; i <= Groop_Sharik.GetComponent <shariki_start>().kol_sharikov; i++) {
			Object.DestroyObject(Groop_Sharik.GetComponent <shariki_start>().clon_sharika [i]);
		}	
		Groop_Sharik.GetComponent <sal> ().salutik();
		Groop_Sharik.GetComponent<shariki_start>().novoe_zadanie();

	}

	/// <summary>
	/// Resets to level 1's range 1..3 without changing dlya_save.Uroven_igri, reloads those assets
	/// and destroys the balls, then starts a round at once because flag is cleared.
	/// </summary>
	public void dlya_sbrosa_unichtoj_vse_shariki(){
		dlya_save.kol_lopnuvshih = 0;
		flag = 0;
		text_uchim_bukvi.text = ArabicFixer.Fix ("ا ب ت", false, false);
		dlya_save.obuchalka_tsifra = 1;
		diapazon_nachalo = 1;
		diapazon_kones = 3;
		for (int r = diapazon_nachalo; r <= diapazon_kones; r++) {
			zvuk_tsifri [r] = Resources.Load ("zvuki_tsifr_rus/" + r, typeof(AudioClip)) as AudioClip;
			Bukvi [r] = Resources.Load ("Bukvi/" + r, typeof(Sprite)) as Sprite;		
		}		
		for (int i = 1; i <= kol_sharikov; i++) {
			Object.DestroyObject(clon_sharika [i]);
		}	
	novoe_zadanie();
	}

	/// <summary>
	/// Replays the prompt for the current target.
	/// </summary>
	public void zvuk_zvezdi(){
		StartCoroutine (okonchanie_audio(dlya_save.shariki_tsifra_zadanie));
	}
	/// <summary>
	/// Plays the find prompt and waits for the length of the clip on audio_istochnik, which is the
	/// same Canvas source and so holds that prompt; it then plays the letter sound at index s.
	/// </summary>
	IEnumerator okonchanie_audio(int s)
	{
			Canvas.GetComponent<AudioSource>().clip = zvuk_naidi;
			Canvas.GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(audio_istochnik.clip.length); 
			Canvas.GetComponent<AudioSource>().clip = zvuk_tsifri[s];
			Canvas.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Hides each button whose off flag is set and places the visible ones, in the order go1, go3,
	/// go4, go5, go6, into consecutive slots from 1. With only polet off, go3 takes slot 1 (its own
	/// saved spot), go4 takes slot 2 and so on; each toggle is set to its flag.
	/// </summary>
	public void postroit_knopki(){
		int i = 1; 
		if (dlya_save.flag_vikl_polet == true) {               
			go1.SetActive (false);			
			vkl_vikl_polet.isOn = true;     
		} else {
			go1.SetActive (true);
			go1.transform.localPosition = new Vector3 (x [i], y [i], 1f);
			i++;
			vkl_vikl_polet.isOn = false;
		}
		if (dlya_save.flag_vikl_obuchalki == true) {         
			go3.SetActive (false);
			vkl_vikl_obuchalku.isOn = true;
		} else {
			go3.SetActive (true);
			go3.transform.localPosition = new Vector3 (x [i], y [i], 1f);
			i++;
			vkl_vikl_obuchalku.isOn = false;
		}
		if (dlya_save.flag_vikl_ugadaika == true) {             
			go4.SetActive (false);
			vkl_vikl_ugadaika.isOn = true;
		} else {  
			go4.SetActive (true);
			go4.transform.localPosition = new Vector3 (x [i], y [i], 1f);
			i++;
			vkl_vikl_ugadaika.isOn = false;
		}
		if (dlya_save.flag_vikl_zapominalka == true) {     
			go5.SetActive (false);			
			vkl_vikl_zapominalka.isOn = true;
		} else {	
			go5.SetActive (true);
			go5.transform.localPosition = new Vector3 (x [i], y [i], 1f);
			i++;
			vkl_vikl_zapominalka.isOn = false;
		}
		if (dlya_save.flag_vikl_pishem == true) {            
			go6.SetActive (false);			
			vkl_vikl_pishem.isOn = true;
		} else {	
			go6.SetActive (true);
			go6.transform.localPosition = new Vector3 (x [i], y [i], 1f);
			i++;
			vkl_vikl_pishem.isOn = false;
		}
	}
		
}
