/*
 * Holds session-wide settings in static fields and drives the settings menu that edits them.
 * dlya_save keeps values that every scene shares, since static fields outlive scene loads, while
 * PlayerPrefs carries a few of them across launches with 111 for true and 100 for false. dlya_menu
 * reads those prefs in Awake to set its toggles and audio, restores the saved level in Start,
 * writes each change back as toggles and dropdown fire, and in zakrit_menu reloads the current
 * scene through knopki when a change needs it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public static class dlya_save
{
	public static bool peremennaya_zvuka=false;
	public static bool peremennaya_zvuka_fon=false;

	public static AudioClip zvuk_molodes;
	public static int shariki_tsifra_zadanie;
	public static int Vibor_igri_int;
	public static int tsifra_zadanie;
	public static int kol_lopnuvshih;
	public static Vector3 poziciya_zadaniya;

	public static int obuchalka_tsifra;

	public static int ugadaika_tsifra_zadanie;
	public static  int Uroven_igri;

	public static bool flag_dlya_eto_vajno;
	public static bool flag_dlya_otkl_Vnimanie;



	public static bool flag_vikl_obuchalki=false;
	public static bool flag_vikl_shariki=false;
	public static bool flag_vikl_polet=false;
	public static bool flag_vikl_ugadaika=false;
	public static bool flag_vikl_zapominalka=false;
	public static bool flag_vikl_pishem=false;



	public static int Vibor_trenirovki_int=2;

	public static bool vkluchatel_vibratora=false;

	/// <summary>
	/// Static initializers run in textual order, so kolmest is already 3 when vibor_tsifri is
	/// created with length 4.
	/// </summary>
	public static int kolmest=3;

	public static int[] vibor_tsifri= new int[kolmest+1];
	/// <summary>
	/// Both arrays take their lengths from counts declared in shariki_start and start_polet, plus
	/// two slots.
	/// </summary>
	public static int[] shariki_vibor_tsifri= new int[shariki_start.kol_sharikov_statik+2];
	public static int[] polet_vibor_tsifri= new int[start_polet.kol_sharikov_statik+2];
	public static int schet_lopnutih=0;


	public static bool vkl_luch=true;

	public static bool flag_dlya_unichtoj_sharika=true;

	public static bool flag_dlya_novie_bukvi;

	public static bool flag_dlya_kol_lopnuvshih=true;


	public static bool flag_viezda_menu=false;

	public static bool flag_najatie;

	public static bool flag_izmenit_diapazon_tsifr=false;


	/// <summary>
	/// Starts empty; knopki sets it to _eng, _arab or _rus.
	/// </summary>
	public static string yazik=string.Empty;

}



/// <summary>
/// Settings menu component; it looks up a Canvas carrying at least two AudioSources plus knopki and
/// obrab_knopok, and a Panel_menu object, all by name.
/// </summary>
public class dlya_menu : MonoBehaviour {


	public Animator panel_pokupki;





	public Animator menu;

	public Toggle vkl_zvuk;
	public Toggle vikl_vibrator;
	public Toggle vkl_zvuk_fon;
	
	GameObject Canvas;
	
	public Dropdown myDropdown_uroven;
	
	/// <summary>
	/// Index 1 is treated as the background-music source; Awake replaces this array with whatever
	/// the Canvas holds.
	/// </summary>
	AudioSource[] AudioSource_massiv= new AudioSource[2];
	GameObject Panel_menu;
	
	public bool ne_zagrujat;
	public bool flag_perezagruzit;

	public Toggle izmenit_diapazon_tsifr;


	public Text text_taimera;
	int n;


	
	void Awake()
	{

		Panel_menu=GameObject.Find("Panel_menu");
		Canvas=GameObject.Find("Canvas");
		AudioSource_massiv =Canvas.GetComponents<AudioSource>();
		
		
		// A missing key reads as 0, which matches neither 111 nor 100, so the static keeps its
		// current value.
		if(PlayerPrefs.GetInt("peremennaya_zvuka_fon")==111)
		{
			
			dlya_save.peremennaya_zvuka_fon=true;
		}
		
		
		if(PlayerPrefs.GetInt("peremennaya_zvuka_fon")==100)
		{
			dlya_save.peremennaya_zvuka_fon=false;
		}




		if(PlayerPrefs.GetInt("flag_izmenit_diapazon_tsifr")==111)
		{
			
			dlya_save.flag_izmenit_diapazon_tsifr=true;
		}
		
		
		if(PlayerPrefs.GetInt("flag_izmenit_diapazon_tsifr")==100)
		{
			dlya_save.flag_izmenit_diapazon_tsifr=false;
		}



		
		
		if(PlayerPrefs.GetInt("vkluchatel_vibratora")==111)
		{
			
			dlya_save.vkluchatel_vibratora=true;
		}
		
		if(PlayerPrefs.GetInt("vkluchatel_vibratora")==100)
		{
			dlya_save.vkluchatel_vibratora=false;
		}
		
		// Toggles mirror the statics; peremennaya_zvuka has no PlayerPrefs key here, so its
		// setting lasts only for the session.
		vkl_zvuk_fon.isOn=dlya_save.peremennaya_zvuka_fon;
		
		vikl_vibrator.isOn=dlya_save.vkluchatel_vibratora;
		
		vkl_zvuk.isOn=dlya_save.peremennaya_zvuka;


		izmenit_diapazon_tsifr.isOn=dlya_save.flag_izmenit_diapazon_tsifr;
		
		// A checked sound toggle means silence: it pauses the global AudioListener, and the
		// background toggle likewise mutes source 1.
		if(vkl_zvuk.isOn)
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
		
		
		if(vkl_zvuk_fon.isOn)
		{
			AudioSource_massiv[1].mute = true;
		}
		else
		{
			AudioSource_massiv[1].mute = false;
		}


	}


	void Start () {

		text_taimera.text=string.Empty;

		ne_zagrujat=true;
		
		// Saved levels 1 to 7 map to dropdown indexes 0 to 6, e.g. level 4 selects index 3; a
		// missing key gives 0 and leaves the dropdown as set in the scene.
		dlya_save.Uroven_igri=PlayerPrefs.GetInt("Uroven_igri");
		
		if(dlya_save.Uroven_igri==1)
		{
			SetDropdownIndex_uroven(0);}
		
		
		
		if(dlya_save.Uroven_igri==2)
		{
			SetDropdownIndex_uroven(1);}
		
		if(dlya_save.Uroven_igri==3)
		{
			SetDropdownIndex_uroven(2);}
		
		if(dlya_save.Uroven_igri==4)
		{
			SetDropdownIndex_uroven(3);}
		
		if(dlya_save.Uroven_igri==5)
		{
			SetDropdownIndex_uroven(4);}
		
		if(dlya_save.Uroven_igri==6)
		{
			SetDropdownIndex_uroven(5);}
		
		if(dlya_save.Uroven_igri==7)
		{
			SetDropdownIndex_uroven(6);}

	

	}
	

	void Update () {
	

	}
	
	public void viezd_menu()
	{

		dlya_save.flag_viezda_menu=true;

	}

	public void uezd_menu()
	{
		menu.SetBool("viezd",false);
		dlya_save.vkl_luch=true;
	}
	
	public void fun_vkl_zvuk()
	{
		if(vkl_zvuk.isOn)
		{
			AudioListener.pause = true;
			
			dlya_save.peremennaya_zvuka=true;
		}
		
		else
		{
			
			
			AudioListener.pause = false;
			
			dlya_save.peremennaya_zvuka=false;
		}
	}
	
	
	/// <summary>
	/// Same pattern as fun_vkl_zvuk but only for source 1, and the choice is persisted with the
	/// 111/100 encoding.
	/// </summary>
	public void fun_vkl_zvuk_fona()
	{
		if(vkl_zvuk_fon.isOn)
		{
			
			
			dlya_save.peremennaya_zvuka_fon=true;
			
			
			PlayerPrefs.SetInt("peremennaya_zvuka_fon",111);
			
			
			AudioSource_massiv[1].mute = true;
		}
		else
		{
			AudioSource_massiv[1].mute = false;
			
			
			dlya_save.peremennaya_zvuka_fon=false;
			
			PlayerPrefs.SetInt("peremennaya_zvuka_fon",100);
		}
		
		
		
	}


	public void fun_vikluchatel_vibratora()
	{
		if(vikl_vibrator.isOn)
		{
			
			dlya_save.vkluchatel_vibratora=true;
			
			PlayerPrefs.SetInt("vkluchatel_vibratora",111);
		}
		
		else
		{
			dlya_save.vkluchatel_vibratora=false;
			
			PlayerPrefs.SetInt("vkluchatel_vibratora",100);
		}
	}

	/// <summary>
	/// Persists the digit-range toggle and, whichever way it goes, marks the menu for a scene
	/// reload on close.
	/// </summary>
	public void fun_izmenit_diapazon_tsifr()
	{

		if(izmenit_diapazon_tsifr.isOn)
		{
			
			
			dlya_save.flag_izmenit_diapazon_tsifr=true;
			
			
			PlayerPrefs.SetInt("flag_izmenit_diapazon_tsifr",111);
			
			flag_perezagruzit=true;


			
			
			
		
		}
		else
		{
			
			
			dlya_save.flag_izmenit_diapazon_tsifr=false;
			
			PlayerPrefs.SetInt("flag_izmenit_diapazon_tsifr",100);

			flag_perezagruzit=true;
			
		}


	}
	
	void Destroy()
	{
		
		myDropdown_uroven.onValueChanged.RemoveAllListeners();
	}

	/// <summary>
	/// Closes the menu, first reloading the current scene when the range or level changed. Every
	/// branch calls a *_russkii method, so a reload also sets the language to _rus. On zastavka
	/// that method only relabels the title, so the panel is hidden there too; other scenes are
	/// replaced by LoadLevel.
	/// </summary>
	public void zakrit_menu()
	{
		
		if(flag_perezagruzit)
		{
			
			flag_perezagruzit=false;
			
			
			if(Application.loadedLevelName=="zastavka")
			{
				
				Canvas.GetComponent<knopki>().zastavka_russkii();
			}



			if(Application.loadedLevelName=="obuchalka")
			{
				
				Canvas.GetComponent<knopki>().obuchalka_russkii();
			}




			if(Application.loadedLevelName=="polet")
			{
				
				Canvas.GetComponent<knopki>().polet_russkii();
			}


			if(Application.loadedLevelName=="shariki")
			{
				
				Canvas.GetComponent<knopki>().shariki_russkii();
			}
			
			
			
			if(Application.loadedLevelName=="zapominalka")
			{
				
				Canvas.GetComponent<knopki>().zapominalka_russkii();
			}


			if(Application.loadedLevelName=="ugadaika")
			{
				
				Canvas.GetComponent<knopki>().ugadaika_russkii();
			}


			if(Application.loadedLevelName=="pishem")
			{
				
				Canvas.GetComponent<knopki>().pishem_russkii();
			}



			if(Application.loadedLevelName=="zastavka")
			{
				
				Panel_menu.
					GetComponent<Animator>().SetBool("vihod_menu",false);
			}
		}
		
		else
		{
			
			Panel_menu.GetComponent<Animator>().SetBool("vihod_menu",false);
			
		}}
	
	/// <summary>
	/// Maps dropdown index 0..6 to level 1..7 in dlya_save and PlayerPrefs, e.g. index 2 stores 3;
	/// flag_perezagruzit is set for any index, even one outside that range, which stores nothing.
	/// </summary>
	public void myDropdown_uroven_ValueChangedHandler(Dropdown target)
	{flag_perezagruzit=true;
		if(target.value==0)
		{
			
			dlya_save.Uroven_igri=1;
			
			PlayerPrefs.SetInt("Uroven_igri",1);
		}
		
		if(target.value==1)
		{
			
			dlya_save.Uroven_igri=2;
			
			PlayerPrefs.SetInt("Uroven_igri",2);
		}
		
		
		
		
		if(target.value==2)
		{
			
			dlya_save.Uroven_igri=3;
			
			PlayerPrefs.SetInt("Uroven_igri",3);
		}
		
		
		if(target.value==3)
		{
			
			dlya_save.Uroven_igri=4;
			
			PlayerPrefs.SetInt("Uroven_igri",4);
		}
		if(target.value==4)
		{
			
			dlya_save.Uroven_igri=5;
			
			PlayerPrefs.SetInt("Uroven_igri",5);
		}
		
		
		if(target.value==5)
		{
			
			dlya_save.Uroven_igri=6;
			
			PlayerPrefs.SetInt("Uroven_igri",6);
		}
		
		if(target.value==6)
		{
			
			dlya_save.Uroven_igri=7;
			
			PlayerPrefs.SetInt("Uroven_igri",7);
		}
		
	
	}


	/// <summary>
	/// Assigning a new value raises the dropdown's onValueChanged; when the index already matches,
	/// nothing is assigned and ne_zagrujat is cleared instead.
	/// </summary>
	public void SetDropdownIndex_uroven(int index)
	{
		
		if (myDropdown_uroven.value== index)
		{
			ne_zagrujat=false;
		}
		else
		{
			myDropdown_uroven.value = index;
			
			
		}
		
		
		
		
	}

	public void kupit_diapazon()
	{
		
		panel_pokupki.SetBool("vihod_panel",true);
	}

	/// <summary>
	/// Unlocks the level dropdown and hides the lock image only when flag_vkl_diapazon is saved as
	/// 111, any other value locks it, then slides the purchase panel out.
	/// </summary>
	public void zakrit_diapazon()
	{
		if(PlayerPrefs.GetInt("flag_vkl_diapazon")==111)
		{
			
			GameObject.Find("Dropdown_uroven").GetComponent<Dropdown>().enabled=true;
			
			GameObject.Find("Image_zamok").GetComponent<Image>().enabled=false;
		}
		else
		{
			GameObject.Find("Dropdown_uroven").GetComponent<Dropdown>().enabled=false;
			
			GameObject.Find("Image_zamok").GetComponent<Image>().enabled=true;
			
			
		}

	


			panel_pokupki.SetBool("vihod_panel",false);

	}


	public void zakrit_panelProverkiDetei()
	{
		Canvas.GetComponent<obrab_knopok>().panelZashitaOtDetei.SetBool("vihodPanelProverkiDetei",false);
	}


	/// <summary>
	/// Same hold gate as button_share: releasing before three seconds stops both coroutines, so
	/// only a full hold reaches the end of start_taimera.
	/// </summary>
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
	
	
	/// <summary>
	/// Each run shows 3-n, bumps n and restarts itself after a second, giving 3, 2, 1 until stopped
	/// by name.
	/// </summary>
	IEnumerator start_sekund()
	{
		
		
		text_taimera.text="Удерживайте еще "+(3-n)+" секунды".ToString();
		n+=1;
		yield return new WaitForSeconds(1f);
		StartCoroutine("start_sekund");
	}
	
	IEnumerator start_taimera()
	{
		
		yield return new WaitForSeconds(3f);
		StopCoroutine("start_sekund");
		text_taimera.text=string.Empty;



		if(PlayerPrefs.GetInt("flag_vkl_diapazon")==111)
		{
			
			GameObject.Find("Dropdown_uroven").GetComponent<Dropdown>().enabled=true;
			
			GameObject.Find("Image_zamok").GetComponent<Image>().enabled=false;
		}
		else
		{
			GameObject.Find("Dropdown_uroven").GetComponent<Dropdown>().enabled=false;
			
			GameObject.Find("Image_zamok").GetComponent<Image>().enabled=true;
			
			
		}
		


		// Starts the check on the PanelProverkiDetei object, then shows that panel through the
		// animator held by obrab_knopok on the Canvas.
		GameObject.Find("PanelProverkiDetei").GetComponent<PanelProverkiDetei>().startProverki();




		Canvas.GetComponent<obrab_knopok>().panelZashitaOtDetei.SetBool("vihodPanelProverkiDetei",true);
		
	}
}
