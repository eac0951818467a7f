/*
 * Runs a letter-finding game in which sprites carrying letter images rise from y = -100, and a
 * sound prompt names the target letter. Start reads the level and range settings from the shared
 * dlya_save state, loads the sounds and sprites for that letter range, and lays out the mode
 * buttons through postroit_knopki. It then picks the first target with vibor_sluchainogo and plays
 * the prompt through okonchanie_audio. Update starts sozdat_sharik, which spawns a pair of sprites
 * and then waits 1.7 seconds before allowing the next pair. Whenever dlya_save.schet_lopnutih
 * reaches 5, Update resets it and picks a new target. Each clone's Button is wired to its own
 * polet_unichtojenie.najatie.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ArabicSupport;

public class start_polet : MonoBehaviour {
	/// <summary>
	/// Sizes letat_apparat, but only indices 1 to 10 are loaded, which matches the Random.Range(1,
	/// 11) draw in sozdat_sharik.
	/// </summary>
	public static int kol_letat_apparatov = 13;

	/// <summary>
	/// Sizes clon_sharika with one spare entry because clone indices start at 1, and it is also the
	/// default for kol_sharikov.
	/// </summary>
	public static int kol_sharikov_statik = 20;


	/// <summary>
	/// Letters are numbered 1 to kol_bukv, so every per-letter array gets kol_bukv + 1 entries and
	/// index 0 stays unused.
	/// </summary>
	private static int kol_bukv = 28;
	public AudioClip[] zvuk_tsifri = new AudioClip[kol_bukv + 1];
	public Sprite[] letat_apparat = new Sprite[kol_letat_apparatov];
	AudioClip  zvuk_naidi = new AudioClip ();


	public Toggle vkl_vikl_obuchalku, vkl_vikl_shariki, vkl_vikl_pishem, vkl_vikl_zapominalka, vkl_vikl_ugadaika;
	public Text text_uchim_bukvi;
	public int kol_sharikov = kol_sharikov_statik;
	public GameObject prefab_sharika;
	Vector3 shirina_ecrana;
	/// <summary>
	/// A 1 marks a letter already drawn as the target in the current cycle of vibor_sluchainogo,
	/// and only entries inside the active range are read or cleared.
	/// </summary>
	public int[] proverka_random = new int[kol_bukv+ 1];
	Vector3 positsiya = new Vector3(1f, 1f, 1f);
	GameObject go, zadanie;
	int diapazon_nachalo, diapazon_kones;
	AudioSource audio_istochnik;
	public int flag;
	Vector3 shirina_ecrana_world;
	/// <summary>
	/// flag_schet_lopnutih is set by Update when a new target follows a counter of 5, so that
	/// okonchanie_audio first waits out the clip already playing. sozdat gates sozdat_sharik so
	/// that only one spawn coroutine runs at a time.
	/// </summary>
	bool flag_schet_lopnutih , sozdat = true, sozdat_zadanie_tsifru = true;
	public Sprite[] Bukvi = new Sprite[kol_bukv + 1];
	public Color32[] tsvet_dlya_bukvi = new Color32[kol_bukv + 1];
	int sluchain, sluchain2, sluchain_letalka;
	AudioClip[] zvuk_molodes = new AudioClip[10];
	AudioClip zvuk_nea = new AudioClip ();
	/// <summary>
	/// Five button slot positions are kept at indices 1 to 5, filled by Start and consumed by
	/// postroit_knopki.
	/// </summary>
	float[] x = new float[6];
	float[] y = new float[6];
	/// <summary>
	/// _x and _2x keep the column slots of the last spawned pair so the next pair avoids them. Both
	/// start at 0, which matches no slot.
	/// </summary>
	float _x;
	/// <summary>
	/// i is the index of the last filled clon_sharika entry. Every chastota_zadaniya-th pair gets
	/// the target letter on its first sprite, counted by schetchik_chastoti_zadaniya.
	/// </summary>
	int min_x, max_x, kol_mest, i, kol_vibrannih, prov_zadanie, chastota_zadaniya, schetchik_chastoti_zadaniya;
	Vector3 point, point2;
	int sluchainii_molodes;
	public float Angle  = 360f;
	public GameObject go5,go2,go3,go4, go6;
	GameObject Canvas;
	public GameObject[] clon_sharika = new GameObject[kol_sharikov_statik + 1];
	float _x0;
	float _2x0;
	float _2x;
	int shirina_sharika;
	GameObject Camera;
	int kol_sovpad_tsifr;
	/// <summary>
	/// Guards the first-call resource loads in Start.
	/// </summary>
	bool start_polet_Awake = false;


             
	/// <summary>
	/// Draws the target letter without repeats until the whole range is used up. For example, with
	/// range 1 to 3 it might draw 2, then 3, then must draw 1. After the third draw every mark is
	/// cleared and a new cycle begins. The do-while always terminates because the marks are cleared
	/// as soon as the last free letter is taken.
	/// </summary>
	void vibor_sluchainogo() {
		prov_zadanie++;
		do {
			sluchain = Random.Range (diapazon_nachalo, diapazon_kones + 1);
		} while(proverka_random [sluchain] == 1);
		proverka_random [sluchain] = 1;
		kol_vibrannih++;
		// The range size is diapazon_kones - diapazon_nachalo + 1, for example 28 - 24 + 1 = 5 on
		// level 7.
		if (kol_vibrannih == (diapazon_kones - diapazon_nachalo + 1)) {
			for (int a = diapazon_nachalo; a <= diapazon_kones; a++) {
				proverka_random [a] = 0;
			}
			kol_vibrannih = 0;
		} 
	}


	/// <summary>
	/// Order matters here: the button positions must be captured before postroit_knopki rearranges
	/// them, and the letter range must be fixed before the per-letter loads and the first target
	/// draw.
	/// </summary>
	public  void Start () // igri regulirovki поля, строим поле кнопки
	{
		// Only the first call to Start takes this branch; later calls skip it.
		if (start_polet_Awake == false) {
			start_polet_Awake = true;
			zvuk_molodes [0] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes0", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [1] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes1", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [2] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes2", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [3] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes3", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [4] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes4", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [5] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes5", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [6] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes6", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [7] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes7", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [8] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes8", typeof(AudioClip)) as AudioClip;
			zvuk_molodes [9] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes9", typeof(AudioClip)) as AudioClip;
			zvuk_nea = Resources.Load ("molodes"+ dlya_save.yazik +"/nea", typeof(AudioClip)) as AudioClip;

			letat_apparat [1] = Resources.Load ("letat_apparati/raketa1", typeof(Sprite)) as Sprite;
			letat_apparat [2] = Resources.Load ("letat_apparati/raketa2", typeof(Sprite)) as Sprite;
			letat_apparat [3] = Resources.Load ("letat_apparati/raketa3", typeof(Sprite)) as Sprite;
			letat_apparat [4] = Resources.Load ("letat_apparati/raketa4", typeof(Sprite)) as Sprite;
			letat_apparat [5] = Resources.Load ("letat_apparati/raketa5", typeof(Sprite)) as Sprite;
			letat_apparat [6] = Resources.Load ("letat_apparati/raketa6", typeof(Sprite)) as Sprite;
			letat_apparat [7] = Resources.Load ("letat_apparati/raketa7", typeof(Sprite)) as Sprite;
			letat_apparat [8] = Resources.Load ("letat_apparati/raketa8", typeof(Sprite)) as Sprite;
			letat_apparat [9] = Resources.Load ("letat_apparati/raketa9", typeof(Sprite)) as Sprite;
			letat_apparat [10] = Resources.Load ("letat_apparati/raketa10", typeof(Sprite)) as Sprite;
		}

		zadanie = GameObject.Find ("zvezda");
		Canvas = GameObject.Find("Canvas");


		// Stored code 111 turns the widened range on, 100 turns it off, and any other value leaves
		// dlya_save.flag_izmenit_diapazon_tsifr as it was.
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr") == 111) {
			dlya_save.flag_izmenit_diapazon_tsifr = true;
		}

		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr") == 100) {
				dlya_save.flag_izmenit_diapazon_tsifr = false;
		}


		// Slots are recorded in the order go3, go5, go2, go4, go6, which differs from the order
		// postroit_knopki fills them.
		x [1] = go3.transform.localPosition.x;
		y [1] = go3.transform.localPosition.y;

		x [2] = go5.transform.localPosition.x;
		y [2] = go5.transform.localPosition.y;

		x [3] = go2.transform.localPosition.x;
		y [3] = go2.transform.localPosition.y;

		x [4] = go4.transform.localPosition.x;
		y [4] = go4.transform.localPosition.y;

		x [5] = go6.transform.localPosition.x;
		y [5] = go6.transform.localPosition.y;

		postroit_knopki ();

		// The toggles mirror the stored off flags, and postroit_knopki sets them the same way.
		if (dlya_save.flag_vikl_obuchalki == true) {
			vkl_vikl_obuchalku.isOn = true;
		}

		if (dlya_save.flag_vikl_obuchalki == false) {
			vkl_vikl_obuchalku.isOn = false;
		}


		if (dlya_save.flag_vikl_pishem == true) {
			vkl_vikl_pishem.isOn = true;
		}

		if (dlya_save.flag_vikl_pishem == false) {
			vkl_vikl_pishem.isOn = false;
		}


		if (dlya_save.flag_vikl_shariki == true) {
			vkl_vikl_shariki.isOn = true;
		}

		if (dlya_save.flag_vikl_shariki == false) {
			vkl_vikl_shariki.isOn = false;
		}

		if (dlya_save.flag_vikl_ugadaika == true) {
			vkl_vikl_ugadaika.isOn = true;
		}

		if (dlya_save.flag_vikl_ugadaika == false) {
			vkl_vikl_ugadaika.isOn = false;
		}

		if (dlya_save.flag_vikl_zapominalka == true) {
			vkl_vikl_zapominalka.isOn = true;
		}

		if (dlya_save.flag_vikl_zapominalka == false) {
			vkl_vikl_zapominalka.isOn = false;
		}



		// Each level maps to a contiguous block of letter indices: 1 to 3, 4 to 7, 8 to 11, 12 to
		// 15, 16 to 19, 20 to 23, and 24 to 28. If the level is below 1, no branch runs and both
		// range ends keep their previous values, which are 0 on the first call.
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
			text_uchim_bukvi.text = ArabicFixer.Fix ("ف ق ك ل", false, false);
			dlya_save.obuchalka_tsifra = 20;
			diapazon_kones = 23;
			diapazon_nachalo = 20;
		}

		// Any level above 7 is clamped to 7, and the level-7 block ends at the last letter,
		// kol_bukv.
		if (dlya_save.Uroven_igri >= 7) {
			dlya_save.Uroven_igri = 7;
			text_uchim_bukvi.text = ArabicFixer.Fix ("م ن ه و ي", false, false);
			dlya_save.obuchalka_tsifra = 24;
			diapazon_kones = kol_bukv;
			diapazon_nachalo = 24;
		}

		// The widened mode keeps the level's end index but starts the range at letter 1. For
		// example, level 3 then draws from 1 to 11.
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


		zvuk_naidi = Resources.Load ("naidi", typeof(AudioClip)) as AudioClip;
		// Only the letters in the active range get their sound and sprite, so sluchain must never
		// fall outside the range.
		for (int tsifra = diapazon_nachalo; tsifra <= diapazon_kones; tsifra++) {
			zvuk_tsifri [tsifra] = Resources.Load ("zvuki_tsifr_rus/" + tsifra, typeof(AudioClip)) as AudioClip;
			Bukvi [tsifra] = Resources.Load ("Bukvi/" + tsifra, typeof(Sprite)) as Sprite;
		}

		// Clears the no-repeat marks so that a new range starts a fresh cycle.
		for (int a = diapazon_nachalo; a <= diapazon_kones; a++) {
			proverka_random [a] = 0;
		}

		i = 0;


		// A value of 2 makes every second pair carry the target letter on its first sprite.
		chastota_zadaniya = 2;
		schetchik_chastoti_zadaniya = 0;

		shirina_ecrana = new Vector3(1920f, 1080f, 1f);

		// These bounds are derived from the prefab width against a 1920-wide reference.
		min_x = Mathf.RoundToInt(prefab_sharika.transform.GetComponent<RectTransform>().rect.width / 2f + 10f);
		max_x = Mathf.RoundToInt(shirina_ecrana.x - prefab_sharika.transform.GetComponent<RectTransform>().rect.width);
		shirina_sharika = Mathf.RoundToInt(prefab_sharika.transform.GetComponent<RectTransform>().rect.width);


		Canvas = GameObject.Find("Canvas");
		// audio_istochnik is the same AudioSource component that okonchanie_audio reaches through
		// Canvas.GetComponent.
		audio_istochnik = Canvas.GetComponent<AudioSource>();


		zvuk_molodes [0] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes0", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [1] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes1", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [2] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes2", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [3] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes3", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [4] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes4", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [5] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes5", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [6] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes6", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [7] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes7", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [8] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes8", typeof(AudioClip)) as AudioClip;
		zvuk_molodes [9] = Resources.Load ("molodes"+ dlya_save.yazik +"/molodes9", typeof(AudioClip)) as AudioClip;
		zvuk_nea = Resources.Load ("molodes"+ dlya_save.yazik +"/nea", typeof(AudioClip)) as AudioClip;

		letat_apparat [1] = Resources.Load ("letat_apparati/raketa1", typeof(Sprite)) as Sprite;
		letat_apparat [2] = Resources.Load ("letat_apparati/raketa2", typeof(Sprite)) as Sprite;
		letat_apparat [3] = Resources.Load ("letat_apparati/raketa3", typeof(Sprite)) as Sprite;
		letat_apparat [4] = Resources.Load ("letat_apparati/raketa4", typeof(Sprite)) as Sprite;
		letat_apparat [5] = Resources.Load ("letat_apparati/raketa5", typeof(Sprite)) as Sprite;
		letat_apparat [6] = Resources.Load ("letat_apparati/raketa6", typeof(Sprite)) as Sprite;
		letat_apparat [7] = Resources.Load ("letat_apparati/raketa7", typeof(Sprite)) as Sprite;
		letat_apparat [8] = Resources.Load ("letat_apparati/raketa8", typeof(Sprite)) as Sprite;
		letat_apparat [9] = Resources.Load ("letat_apparati/raketa9", typeof(Sprite)) as Sprite;
		letat_apparat [10] = Resources.Load ("letat_apparati/raketa10", typeof(Sprite)) as Sprite;

		zadanie = GameObject.Find ("zvezda");

					vibor_sluchainogo ();

		// The target is copied to dlya_save because sozdat_sharik overwrites the shared sluchain
		// field with random letters on every spawn.
		dlya_save.shariki_tsifra_zadanie = sluchain;
		StartCoroutine (okonchanie_audio (sluchain));


	zadanie.GetComponent<Image>().sprite = Bukvi [sluchain];
	}
		

	/// <summary>
	/// Checks the shared counter and keeps spawning every frame.
	/// </summary>
	void Update () {
		// When the counter hits 5, a new target is drawn, and the flag makes the new prompt wait
		// for the current clip to finish.
		if (dlya_save.schet_lopnutih == 5) {
			dlya_save.schet_lopnutih = 0;

			flag_schet_lopnutih = true;
			vibor_sluchainogo ();
			dlya_save.shariki_tsifra_zadanie = sluchain;
			StartCoroutine (okonchanie_audio (sluchain));

			zadanie.GetComponent<Image> ().sprite = Bukvi [sluchain];
		}


		// Because sozdat_sharik clears sozdat before its first yield, and StartCoroutine runs
		// synchronously up to that point, only one spawn coroutine is running at a time.
		if (sozdat == true) {
			StartCoroutine (sozdat_sharik ());
		}
			
	}



	/// <summary>
	/// Spawns two sprites in distinct columns, records their letters in
	/// dlya_save.polet_vibor_tsifri, then waits before allowing the next pair.
	/// </summary>
	IEnumerator sozdat_sharik () {
		sozdat = false;

		float _y = -100;


		kol_mest = 6;

		// Integer Random.Range(1, 7) yields columns 1 to 6. The first column avoids both previous
		// columns, which leaves 4 choices once a pair exists, and the second also avoids the
		// first, which leaves 3.
		do {
		_x0 = Random.Range (1, kol_mest + 1);
		} while(_x0 == _x | _x0 == _2x);



		do {
			_2x0 = Random.Range (1, kol_mest + 1);
		} while(_x0 == _2x0 | _x == _2x0 | _2x == _2x0);

		_x = _x0;
		_2x = _2x0;

		// Column to local x: column 1 gives 1 * 275 - 137 = 138, and column 6 gives 1513.
		point.x = (_x * 275f - 137f);
		point.y = _y;
		point.z = 16;

		//2

		point2.x = (_2x * 275f - 137f);
		point2.y = _y;
		point2.z = 16;

		Debug.Log (point.x);

		// i is even after each pair, so with kol_sharikov at 20 the pairs use indices 1-2 up to
		// 19-20 and then wrap back to 1-2. This relies on kol_sharikov being even and no larger
		// than kol_sharikov_statik, so that i + 1 stays inside clon_sharika.
		if (i >= kol_sharikov) {
			i = 0;
		}

		i++;

		schetchik_chastoti_zadaniya++;

		// On every second call the first sprite gets the stored target. Otherwise it gets a random
		// letter from the range, which may still equal the target.
		if (schetchik_chastoti_zadaniya == chastota_zadaniya) {
			schetchik_chastoti_zadaniya = 0;
			sluchain = dlya_save.shariki_tsifra_zadanie;
		} else {
			sluchain = Random.Range (diapazon_nachalo, diapazon_kones + 1);
		}

		sluchain2 = Random.Range (diapazon_nachalo, diapazon_kones+1);



		// SetParent with worldPositionStays set to false makes point act as the position relative
		// to this object.
		clon_sharika[i] = Instantiate (prefab_sharika, point, transform.rotation)as GameObject;
		clon_sharika [i].transform.SetParent (transform, false);

		// The lambda captures a local copy of the clone. Reading clon_sharika[i] inside it would
		// use whatever i holds at click time.
		GameObject go = clon_sharika [i];
		clon_sharika [i].GetComponent<Button> ().onClick.AddListener (() => go.GetComponent<polet_unichtojenie> ().najatie ());



		// Integer range 1 to 10 matches the loaded rocket sprites.
		sluchain_letalka = Random.Range (1, (11));

		clon_sharika [i].transform.GetComponent<Image> ().sprite = letat_apparat [sluchain_letalka];

		// Each sprite shape needs its own offset for the letter child at index 0, so changing a
		// sprite means updating the matching vector here and in the second block.
		if (sluchain_letalka == 1) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (0, 45, 0);
		} else if (sluchain_letalka == 2) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (7, 72, 0);
		} else if (sluchain_letalka == 3) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 106, 0);
		} else if (sluchain_letalka == 4) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (-1, 89, 0);
		} else if (sluchain_letalka == 5) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 9, 0);
		} else if (sluchain_letalka == 6) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 36, 0);
		} else if (sluchain_letalka == 7) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 138, 0);
		} else if (sluchain_letalka == 8) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 41, 0);
		} else if (sluchain_letalka == 9) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 41, 0);
		} else if (sluchain_letalka == 10) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 56, 0);
		}



		clon_sharika [i].transform.GetChild (0).GetComponent<Image> ().sprite = Bukvi [sluchain];
		clon_sharika [i].GetComponent<Rigidbody2D> ().velocity = Vector2.up * 30;

		// The letter is recorded under the same index as the clone, so other code can look up what
		// each sprite shows.
		dlya_save.polet_vibor_tsifri [i] = sluchain;

		//2
		i++;
		// The second sprite goes into index i + 1 after the increment above, and it uses point2.
		clon_sharika[i] = Instantiate (prefab_sharika, point2, transform.rotation)as GameObject;
		clon_sharika [i].transform.SetParent (transform, false);

		GameObject go2 = clon_sharika [i];
		clon_sharika [i].GetComponent<Button> ().onClick.AddListener (() => go2.GetComponent<polet_unichtojenie> ().najatie ());


		sluchain_letalka = Random.Range (1, (11));

		clon_sharika [i].transform.GetComponent<Image> ().sprite = letat_apparat [sluchain_letalka];

		if (sluchain_letalka == 1) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (0, 45, 0);
		} else if (sluchain_letalka == 2) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (7, 72, 0);
		} else if (sluchain_letalka == 3) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 106, 0);
		} else if (sluchain_letalka == 4) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (-1, 89, 0);
		} else if (sluchain_letalka == 5) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 9, 0);
		} else if (sluchain_letalka == 6) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 36, 0);
		} else if (sluchain_letalka == 7) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 138, 0);
		} else if (sluchain_letalka == 8) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 41, 0);
		} else if (sluchain_letalka == 9) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 41, 0);
		} else if (sluchain_letalka == 10) {
			clon_sharika [i].transform.GetChild (0).localPosition = new Vector3 (2, 56, 0);
		}


		// The second letter is drawn independently of the target and may match it by chance.
		clon_sharika [i].transform.GetChild (0).GetComponent<Image> ().sprite = Bukvi [sluchain2];
		clon_sharika [i].GetComponent<Rigidbody2D> ().velocity = Vector2.up * 30;

		dlya_save.polet_vibor_tsifri [i] = sluchain2;


		// Spawn interval: sozdat is restored only after this wait.
		yield return new WaitForSeconds (1.7f);

		sozdat = true;
	}
		


	/// <summary>
	/// Replays the prompt for the current stored target without drawing a new one.
	/// </summary>
	public void zvuk_zvezdi () {
			StartCoroutine (okonchanie_audio (dlya_save.shariki_tsifra_zadanie));
	}


	/// <summary>
	/// Plays the shared "naidi" clip and then the sound for letter s on the Canvas AudioSource,
	/// waiting for each clip's length in turn.
	/// </summary>
	IEnumerator okonchanie_audio (int s)
	{	


			// Only the prompt that follows a counter reset waits for the clip currently assigned
			// to finish. The prompt started from Start and the replays from zvuk_zvezdi skip this
			// wait.
			if (flag_schet_lopnutih == true) {
			flag_schet_lopnutih = false;
			yield return new WaitForSeconds (audio_istochnik.clip.length);
		}




		Canvas.GetComponent<AudioSource> ().clip = zvuk_naidi;
		Canvas.GetComponent<AudioSource> ().Play ();

		// At this point audio_istochnik.clip is zvuk_naidi, so the letter sound starts when that
		// clip ends.
		yield return new WaitForSeconds (audio_istochnik.clip.length);

		Canvas.GetComponent<AudioSource> ().clip = zvuk_tsifri [s];
		Canvas.GetComponent<AudioSource> ().Play ();
	}


	/// <summary>
	/// Shows or hides each mode button according to its off flag and packs the visible ones into
	/// slots 1, 2, and so on, in the fixed order go3, go2, go4, go5, go6. With none hidden, go2
	/// lands in slot 2, which Start recorded from go5. If go2 is hidden, go4 takes slot 2 and slot
	/// 5 stays empty.
	/// </summary>
	public void postroit_knopki () {
		int a = 1;

		if (dlya_save.flag_vikl_obuchalki == true) {
			go3.SetActive (false);
			vkl_vikl_obuchalku.isOn = true;
		}

		if (dlya_save.flag_vikl_obuchalki == false) {
			go3.SetActive (true);
			go3.transform.localPosition = new Vector3 (x [a], y [a], 1f);
			a++;
			vkl_vikl_obuchalku.isOn = false;
		}

		if (dlya_save.flag_vikl_shariki == true) {
			go2.SetActive (false);
			vkl_vikl_shariki.isOn = true;
		}

		if (dlya_save.flag_vikl_shariki == false) {
			go2.SetActive (true);
			go2.transform.localPosition = new Vector3 (x [a], y [a], 1f);
			a++;
			vkl_vikl_shariki.isOn = false;
		}

		if (dlya_save.flag_vikl_ugadaika == true) {
			go4.SetActive (false);
			vkl_vikl_ugadaika.isOn = true;
		}

		if (dlya_save.flag_vikl_ugadaika == false) {
			go4.SetActive (true);
			go4.transform.localPosition = new Vector3 (x [a], y [a], 1f);
			a++;
			vkl_vikl_ugadaika.isOn = false;
		}

		if (dlya_save.flag_vikl_zapominalka== true) {
			go5.SetActive (false);
			vkl_vikl_zapominalka.isOn = true;
		}

		if (dlya_save.flag_vikl_zapominalka == false) {
			go5.SetActive (true);
			go5.transform.localPosition = new Vector3 (x [a], y [a], 1f);
			a++;
			vkl_vikl_zapominalka.isOn = false;
		}

		if (dlya_save.flag_vikl_pishem== true) {
			go6.SetActive (false);
			vkl_vikl_pishem.isOn = true;
		}


		if (dlya_save.flag_vikl_pishem == false) {
			go6.SetActive (true);
			go6.transform.localPosition = new Vector3 (x [a], y [a], 1f);
			a++;
			vkl_vikl_pishem.isOn = false;
		}
	}
}
