/*
 * Runs a tracing exercise for the Arabic letters of the current level: the player drags from a
 * blue start circle to a red end circle inside each outlined part of a letter, and a LineRenderer
 * follows the pointer. Awake picks the letter range from dlya_save and PlayerPrefs, maps every
 * letter's circle Images into krug_start and krug_end, hides all letters and lays out the mode
 * buttons. Start then shows the current letter (nomer_tsifri) at stage nomer_etapa. Update feeds
 * pointer hits into the stroke; reaching the end circle advances the stage, or nnn does the same
 * for tap-only parts, and zapusk_linii restarts the stroke. prav_button, lev_button and steret
 * hide the letter and pick the next, previous or same one, then call Start and zapusk_linii in
 * that order, with ust_svet first when the letter changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using ArabicSupport;

public class pishem : MonoBehaviour
{
	/// <summary>
	/// Label that shows the letters of the current level; Awake and Start fill it through
	/// ArabicFixer.Fix so the Arabic characters are shaped for display.
	/// </summary>
	public Text text_uchim_bukvi;
	/// <summary>
	/// First and last letter numbers that the arrow buttons cycle through. Awake sets them from the
	/// level, and when the range flag is on the first one becomes 1 so that all earlier letters are
	/// included.
	/// </summary>
	int diapazon_nachalo;
	int diapazon_kones;
	/// <summary>
	/// Spoken name of each letter, indexed by letter number 1–28; Awake loads only the indices in
	/// the current range.
	/// </summary>
	public AudioClip[] zvuk_tsifri = new AudioClip[29];
	/// <summary>
	/// Toggles that mirror the mode switches in dlya_save; postroit_knopki sets isOn true for each
	/// mode that is switched off.
	/// </summary>
	public Toggle vkl_vikl_shariki;
	public Toggle vkl_vikl_polet;
	public Toggle vkl_vikl_zapominalka;
	public Toggle vkl_vikl_ugadaika;
	public Toggle vkl_vikl_obuchalka;
	GameObject Panel_menu;
	/// <summary>
	/// Mode buttons. Awake records their starting positions into x and y, and postroit_knopki packs
	/// the visible ones into those slots.
	/// </summary>
	public GameObject go1;
	public GameObject go2;
	public GameObject go4;
	public GameObject go5;
	public GameObject go3;
	/// <summary>
	/// Update handles pointer input only while this is true; it starts true.
	/// </summary>
	bool flag_vkl_najatie = true;
	bool pishem_Awake = false;
	/// <summary>
	/// Slot positions for the mode buttons, used at indices 1–5; index 0 stays empty because
	/// postroit_knopki counts slots from 1.
	/// </summary>
	float[] x = new float[6];
	float[] y = new float[6];
	/// <summary>
	/// Marker circles made from prefab_kruga. Slot 0 stays where a stroke began and slot 1 follows
	/// the pointer while drawing; both are destroyed before new ones are made.
	/// </summary>
	GameObject[] clon_kruga = new GameObject[3];
	/// <summary>
	/// Start and end circle of each stroke, indexed [letter, stage]; row 0 is never filled. Where a
	/// stroke continues from the previous one, its start is the same Image as the previous end, and
	/// some stages use one Image for both start and end.
	/// </summary>
	public Image[,] krug_start = new Image[29,10];
	public Image[,] krug_end = new Image[29,10];
	/// <summary>
	/// Ten praise clips; one of them is picked at random when a letter is finished.
	/// </summary>
	AudioClip[] zvuk_molodes = new AudioClip[10];
	AudioClip zvuk_nea = new AudioClip();
	AudioClip zvuk_napishi = new AudioClip();
	public LineRenderer line;
	public bool isMousePressed;
	/// <summary>
	/// World points of the stroke being drawn; its count is kept equal to the LineRenderer's vertex
	/// count.
	/// </summary>
	public List<Vector3> pointsList;
	Vector3 mousePos;
	public int TotalLines = 0;
	GameObject Camerass;
	/// <summary>
	/// Result of the last point raycast under the pointer.
	/// </summary>
	RaycastHit2D hit;
	/// <summary>
	/// True while a stroke is in progress, from a press on the current start circle until release
	/// or letter completion.
	/// </summary>
	bool start = false;
	bool end = false;
	double xx;
	double yy;
	/// <summary>
	/// Set when the pointer leaves every collider in the middle of a stroke. While it is set, new
	/// points are accepted only near the last point, so the line cannot jump across a gap.
	/// </summary>
	bool flag_vishel = false;
	/// <summary>
	/// Number of parts (child objects) of the current letter, set in Start.
	/// </summary>
	int kolich_etapov;
	/// <summary>
	/// Current stage, meaning the index of the part being traced.
	/// </summary>
	int nomer_etapa = 0;
	/// <summary>
	/// Current letter number, kept equal to dlya_save.obuchalka_tsifra.
	/// </summary>
	int nomer_tsifri = 0;
	/// <summary>
	/// Sibling index of part 0 at the time Start ran. Each newly current part is moved to this
	/// index, and the letter-switch methods use it to restore the order.
	/// </summary>
	int poryadok_etapov;
	/// <summary>
	/// Start and end circle GameObjects of the current stage; zapusk_linii sets them, and Update
	/// compares the names of hit colliders with theirs.
	/// </summary>
	GameObject Image_start;
	GameObject Image_end;
	public GameObject prefab_kruga;
	/// <summary>
	/// Part Image of the current stage; its PolygonCollider2D marks where the stroke may go.
	/// </summary>
	GameObject Image_chast;
	GameObject Tsifra;
	GameObject Tsifra_k;
	/// <summary>
	/// Sprites for the start circle (blue) and the end circle (red).
	/// </summary>
	Sprite krasnii_krug;
	Sprite sinii_krug;
	
	/// <summary>
	/// Colour of the current letter, set by ust_svet; the line, the markers and each finished part
	/// use it.
	/// </summary>
	public  Color32 color;
	GameObject imag;
	bool flag_8 = false;
	
	/// <summary>
	/// Builds the scene state once: level range and label, audio, circle tables, hidden letters,
	/// colour, voice prompt and button layout. Start relies on nomer_tsifri, nomer_etapa and the
	/// circle tables that are set here.
	/// </summary>
	public void Awake () 
	{
		if (pishem_Awake == false)
		{pishem_Awake = true;}
		
		// PlayerPrefs stores the range flag as 111 for on and 100 for off. Any other value,
		// including the 0 returned when the key is absent, keeps the current dlya_save value.
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr")==111)
		{dlya_save.flag_izmenit_diapazon_tsifr = true;}
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr")==100)
		{dlya_save.flag_izmenit_diapazon_tsifr = false;}
		
		zvuk_nea = Resources.Load("nea", typeof(AudioClip)) as AudioClip;
		zvuk_napishi = Resources.Load("napishi", typeof(AudioClip)) as AudioClip;
		
		// Praise clips come from a folder for each language, named molodes plus dlya_save.yazik.
		zvuk_molodes[0] = Resources.Load("molodes"+dlya_save.yazik+"/molodes0", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[1] = Resources.Load("molodes"+dlya_save.yazik+"/molodes1", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[2] = Resources.Load("molodes"+dlya_save.yazik+"/molodes2", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[3] = Resources.Load("molodes"+dlya_save.yazik+"/molodes3", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[4] = Resources.Load("molodes"+dlya_save.yazik+"/molodes4", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[5] = Resources.Load("molodes"+dlya_save.yazik+"/molodes5", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[6] = Resources.Load("molodes"+dlya_save.yazik+"/molodes6", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[7] = Resources.Load("molodes"+dlya_save.yazik+"/molodes7", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[8] = Resources.Load("molodes"+dlya_save.yazik+"/molodes8", typeof(AudioClip)) as AudioClip;
		zvuk_molodes[9] = Resources.Load("molodes"+dlya_save.yazik+"/molodes9", typeof(AudioClip)) as AudioClip;
		
		// The stroke borrows its material from the LineRenderer on the object named Pero.
		line.material = GameObject.Find ("Pero").GetComponent<LineRenderer>().material;
		isMousePressed = false;
		pointsList = new List<Vector3>();
		krasnii_krug = Resources.Load("krug_krasnii", typeof(Sprite)) as Sprite;
		sinii_krug = Resources.Load("krug_sinii", typeof(Sprite)) as Sprite;
		
		Camerass = GameObject.Find("Main Camera");
		dlya_save.obuchalka_tsifra = 1;
		
		// Each level picks the letters it teaches and starts on the first of them: level 1 covers
		// 1–3, 2 covers 4–7, 3 covers 8–11, 4 covers 12–15, 5 covers 16–19, 6 covers 20–23, and 7
		// or above covers 24–28.
		if (dlya_save.Uroven_igri == 1)
			{
				text_uchim_bukvi.text = ArabicFixer.Fix("ا ب ت", false, false);
				dlya_save.obuchalka_tsifra = 1;
				
				diapazon_nachalo = 1;
				diapazon_kones = 3;
			}
		if (dlya_save.Uroven_igri == 2)
			{
				text_uchim_bukvi.text = ArabicFixer.Fix("ث ج ح خ", false, false);
				dlya_save.obuchalka_tsifra = 4;
				diapazon_kones = 7;
				diapazon_nachalo = 4;

			}
		if (dlya_save.Uroven_igri == 3)
			{
				text_uchim_bukvi.text = ArabicFixer.Fix("د ذ ر ز", false, false);
				dlya_save.obuchalka_tsifra = 8;
				diapazon_kones = 11;
				diapazon_nachalo = 8;
				
			}
		if (dlya_save.Uroven_igri == 4)
			{
				text_uchim_bukvi.text = ArabicFixer.Fix("س ش ص ض", false, false);
				dlya_save.obuchalka_tsifra = 12;
				diapazon_kones = 15;
				diapazon_nachalo = 12;
				
			}
		if (dlya_save.Uroven_igri == 5)
			{
				text_uchim_bukvi.text = ArabicFixer.Fix("ط ظ ع غ", false, false);
				dlya_save.obuchalka_tsifra = 16;
				diapazon_kones = 19;
				diapazon_nachalo = 16;
				
			}	
		if (dlya_save.Uroven_igri == 6)
			{
				text_uchim_bukvi.text = ArabicFixer.Fix("ف ق ك ل", false, false);
				dlya_save.obuchalka_tsifra = 20;
				diapazon_kones = 23;
				diapazon_nachalo = 20;
				
			}
		// Levels above 7 are clamped to 7, so the later checks for level 7 in Awake and Start
		// still match.
		if (dlya_save.Uroven_igri >= 7)
			{
				dlya_save.Uroven_igri = 7;
				text_uchim_bukvi.text = ArabicFixer.Fix("م ن ه و ي", false, false);
				dlya_save.obuchalka_tsifra = 24;
				diapazon_kones = 28;
				diapazon_nachalo = 24;
				
			}
		// With the range flag on, the first letter of the range becomes 1, while the last letter
		// and the starting letter stay as they are. For example, level 3 then cycles through 1–11
		// but starts on 8, and the label shows the span as a dash range.
		if (dlya_save.flag_izmenit_diapazon_tsifr == true)
		{
			
			diapazon_nachalo = 1;
			if (dlya_save.Uroven_igri == 1)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا ب ت", false, false);
					
				}
			if (dlya_save.Uroven_igri == 2)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ج ح خ", false, false);
	
				}
			if (dlya_save.Uroven_igri == 3)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ذ ر ز", false, false);
					
				}
			if (dlya_save.Uroven_igri == 4)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ش ص ض", false, false);
					
				}
			if (dlya_save.Uroven_igri == 5)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ظ ع غ", false, false);
					
				}	
			if (dlya_save.Uroven_igri == 6)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ق ك ل", false, false);
				}
			if (dlya_save.Uroven_igri == 7)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ه و ي", false, false);
				}
		}
		
		// Every letter starts at stage 0.
		nomer_etapa = 0;
		nomer_tsifri = dlya_save.obuchalka_tsifra;
		
		// Each letter's circles sit under an object named with its number plus k, and the indices
		// into its child Images pick which circle starts and ends each stage. Where start and end
		// share one index, the stage is a single circle.
		Tsifra_k = GameObject.Find(1+"k");
		krug_start [1,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [1,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		
		Tsifra_k = GameObject.Find(2+"k");
		krug_start [2,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [2,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [2,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [2,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(3+"k");
		krug_start [3,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [3,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [3,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [3,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [3,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [3,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(4+"k");
		krug_start [4,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [4,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [4,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [4,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [4,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [4,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_start [4,3] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		krug_end [4,3] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		
		Tsifra_k = GameObject.Find(5+"k");
		krug_start [5,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [5,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		// Here the second stroke starts on the Image where the first one ended, so the player can
		// carry on from one stroke into the next without lifting.
		krug_start [5,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [5,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [5,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [5,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(6+"k");
		krug_start [6,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [6,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [6,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [6,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(7+"k");
		krug_start [7,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [7,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [7,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [7,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [7,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [7,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(8+"k");
		krug_start [8,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [8,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
	
		Tsifra_k = GameObject.Find(9+"k");
		krug_start [9,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [9,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [9,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [9,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(10+"k");
		krug_start [10,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [10,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
	
		Tsifra_k = GameObject.Find(11+"k");
		krug_start [11,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [11,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [11,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [11,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(12+"k");
		krug_start [12,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [12,0] = Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [12,1] = Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [12,1] = Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [12,2] = Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [12,2] = Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(13+"k");
		krug_start [13,0] = Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [13,0] = Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [13,1] = Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [13,1] = Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [13,2] = Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [13,2] = Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_start [13,3] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		krug_end [13,3] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		krug_start [13,4] =Tsifra_k.GetComponentsInChildren<Image>()[5];
		krug_end [13,4] =Tsifra_k.GetComponentsInChildren<Image>()[5];
		krug_start [13,5] =Tsifra_k.GetComponentsInChildren<Image>()[6];
		krug_end [13,5] =Tsifra_k.GetComponentsInChildren<Image>()[6];
		
		Tsifra_k = GameObject.Find(14+"k");
		krug_start [14,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [14,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [14,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [14,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(15+"k");
		krug_start [15,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [15,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [15,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [15,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [15,2] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [15,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(16+"k");
		krug_start [16,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [16,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [16,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [16,1] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(17+"k");
		krug_start [17,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [17,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [17,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [17,1] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_start [17,2] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		krug_end [17,2] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		
		Tsifra_k = GameObject.Find(18+"k");
		krug_start [18,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [18,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [18,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [18,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(19+"k");
		krug_start [19,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [19,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [19,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [19,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [19,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [19,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(20+"k");
		krug_start [20,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [20,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [20,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [20,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [20,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [20,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(21+"k");
		krug_start [21,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [21,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [21,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [21,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [21,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [21,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_start [21,3] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		krug_end [21,3] =Tsifra_k.GetComponentsInChildren<Image>()[4];
		
		Tsifra_k = GameObject.Find(22+"k");
		krug_start [22,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [22,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [22,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [22,1] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		Tsifra_k = GameObject.Find(23+"k");
		krug_start [23,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [23,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		
		Tsifra_k = GameObject.Find(24+"k");
		krug_start [24,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [24,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [24,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [24,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(25+"k");
		krug_start [25,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [25,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [25,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [25,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(26+"k");
		krug_start [26,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [26,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		
		Tsifra_k = GameObject.Find(27+"k");
		krug_start [27,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [27,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [27,1] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_end [27,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		
		Tsifra_k = GameObject.Find(28+"k");
		krug_start [28,0] =Tsifra_k.GetComponentsInChildren<Image>()[0];
		krug_end [28,0] =Tsifra_k.GetComponentsInChildren<Image>()[1];
		krug_start [28,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_end [28,1] =Tsifra_k.GetComponentsInChildren<Image>()[2];
		krug_start [28,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		krug_end [28,2] =Tsifra_k.GetComponentsInChildren<Image>()[3];
		
		// Hide every circle of every letter and turn off its collider, so that only the circles
		// Start enables can be hit.
		for (int i = 1; i <= 28; i++)
		{
			Tsifra_k = GameObject.Find(i+"k");
			for (int a = 0; a < Tsifra_k.transform.childCount; a++)
			{
				Tsifra_k.GetComponentsInChildren<CircleCollider2D>()[a].enabled = false;
				Tsifra_k.GetComponentsInChildren<Image>()[a].enabled = false;
			}
		}
		
		// Hide every part of every letter together with its hint child and collider; Start shows
		// the current letter again.
		for (int i = 1; i <= 28; i++)
		{
			Tsifra = GameObject.Find(i+"");
			for (int a = 0; a < Tsifra.transform.childCount; a++)
			{
				imag = GameObject.Find("Image_"+i+"_chast_"+a);
				imag.transform.GetChild(0).GetComponent<Image>().enabled = false;
				imag.GetComponent<Image>().enabled = false;
				imag.GetComponent<PolygonCollider2D>().enabled = false;
			}
		}
		
		// The colour must be set before Start and the first stroke so that the line and the
		// markers use it.
		ust_svet();
		
		// Only the clips of the current range are loaded, and the arrow buttons never leave that
		// range.
		for (int i = diapazon_nachalo; i <= diapazon_kones; i++)
	        {
	        	// Clips are looked up in a folder named zvuki_tsifr plus the language, under the
	        	// letter number; for example, letter 5 loads the file 5.
	        	zvuk_tsifri [i] = Resources.Load("zvuki_tsifr"+dlya_save.yazik+"/"+ i, typeof(AudioClip)) as AudioClip;
	        }
	    // Voice the prompt and then the starting letter.
	    StartCoroutine (skazat_zvuk_tsifri ());
		
		// Remember the layout slots from the buttons' positions before postroit_knopki moves any
		// of them. Slot 1 is go3's place, followed by go5, go2, go1 and go4.
		x[2] = go5.transform.localPosition.x;
		y[2] = go5.transform.localPosition.y;
		x[3] = go2.transform.localPosition.x;
		y[3] = go2.transform.localPosition.y;
		x[4] = go1.transform.localPosition.x;
		y[4] = go1.transform.localPosition.y;
		x[5] = go4.transform.localPosition.x;
		y[5] = go4.transform.localPosition.y;
		x[1] = go3.transform.localPosition.x;
		y[1] = go3.transform.localPosition.y;
		
		postroit_knopki ();
	}
	
	/// <summary>
	/// Shows the current letter at stage nomer_etapa. It loads each part's sprite and hint sprite,
	/// shows and enables the current circles and part collider, resets part colours and re-applies
	/// the range label. It also runs again from prav_button, lev_button and steret, so nomer_tsifri
	/// and nomer_etapa must be set before it.
	/// </summary>
	public void Start ()
	{
		
		
		// A letter's parts are the children of the object named by its number, so the child count
		// gives the number of stages.
		Tsifra = GameObject.Find(nomer_tsifri+"");
		kolich_etapov = Tsifra.transform.childCount;
		
		// Saved before any part is moved; each new current part is later placed at this index.
		poryadok_etapov = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+0).transform.GetSiblingIndex();
		
		for (int i = 0; i <= kolich_etapov-1; i++)
		{	
			GameObject IMG_chast = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			IMG_chast.GetComponent<Image>().enabled = true;
			// Part sprites are named letter.part counting from 1, and hint sprites letter s.part.
			// For example, letter 5 part 0 uses chasti_bukv/5.1 and chasti_bukv/5s.1.
			IMG_chast.GetComponent<Image>().sprite = Resources.Load("chasti_bukv/"+nomer_tsifri+"."+(i+1), typeof(Sprite)) as Sprite;
			IMG_chast.transform.GetChild(0).GetComponentInChildren<Image>().sprite = Resources.Load("chasti_bukv/"+nomer_tsifri+"s."+(i+1), typeof(Sprite)) as Sprite;
		}
		
		// The current stage's blue start circle, and below it the red end circle, become visible
		// and hittable.
		krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = true;
		krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
		krug_start [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = true;
		
		// Line width follows the aspect ratio. At 16:9 it is 18, and it shrinks by 19.7 for each
		// unit the ratio falls below 16/9, so a 4:3 screen gives 18 − 0.444 × 19.7 ≈ 9.25. Wider
		// screens give more than 18.
		float persen = 18f - ((16f/9f-(float)Screen.width/Screen.height)*19.7f);
		
		line.SetWidth(persen, persen);
		
		Vector3 v_start;
			Vector3 v_end;
			
		v_start = Camerass.GetComponent<Camera>().WorldToScreenPoint(krug_start [nomer_tsifri,nomer_etapa].sprite.bounds.center);
		v_end = Camerass.GetComponent<Camera>().WorldToScreenPoint(krug_start [nomer_tsifri,nomer_etapa].sprite.rect.size);
		
		krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = true;
		krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = krasnii_krug;
		krug_end [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = true;
		
		// Sets Image_chast, which zapusk_linii and Update read from the first press on.
		Image_chast = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+nomer_etapa);
		Image_chast.GetComponent<PolygonCollider2D>().enabled = true;
		Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = true;
		
		for (int i = 0; i <= kolich_etapov-1; i++)
		{	
			GameObject IMG_chast = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			// Reset every part to white, which clears the fill colours left by finished strokes.
			IMG_chast.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
		}
		
		Panel_menu = GameObject.Find("Panel_menu");
		
		if (pishem_Awake == false)
		{pishem_Awake = true;}
		
		// Repeats Awake's range-flag and label logic each time Start runs. It sets
		// diapazon_nachalo to 1 again but leaves diapazon_kones alone.
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr")==111)
		{dlya_save.flag_izmenit_diapazon_tsifr = true;}
		if (PlayerPrefs.GetInt ("flag_izmenit_diapazon_tsifr")==100)
		{dlya_save.flag_izmenit_diapazon_tsifr = false;}
		
		if (dlya_save.flag_izmenit_diapazon_tsifr == true)
		{
			
			diapazon_nachalo = 1;
			if (dlya_save.Uroven_igri == 1)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا ب ت", false, false);
					
				}
			if (dlya_save.Uroven_igri == 2)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ج ح خ", false, false);
	
				}
			if (dlya_save.Uroven_igri == 3)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ذ ر ز", false, false);
					
				}
			if (dlya_save.Uroven_igri == 4)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ش ص ض", false, false);
					
				}
			if (dlya_save.Uroven_igri == 5)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ظ ع غ", false, false);
					
				}	
			if (dlya_save.Uroven_igri == 6)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ق ك ل", false, false);
				}
			if (dlya_save.Uroven_igri == 7)
				{
					text_uchim_bukvi.text = ArabicFixer.Fix("ا - ه و ي", false, false);
				}
		}	
		
	}
	
	/// <summary>
	/// Turns pointer input into the stroke. A press starts a stroke through zapusk_linii and a
	/// release ends it. While the pointer is held, each new position inside the current part or on
	/// the start circle is added to the line, and touching the end circle finishes the stage.
	/// </summary>
	void Update () 
	{
		if (flag_vkl_najatie == true) 
		{
			if (Input.GetMouseButtonDown(0))
			{
				zapusk_linii ();
			}
			
			// On mouse up, set is mouse pressed to false
			if (Input.GetMouseButtonUp(0))
			{
				// Release stops drawing; the points stay on screen until the next press clears
				// them in zapusk_linii.
				isMousePressed = false;
				start = false;
			}
			
			// Draw line, if mouse is pressed
			if (start == true)
			{
				if (isMousePressed)
				{
					Vector2 mousePos = Camerass.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
					this.mousePos = mousePos;
					// A zero direction makes the raycast a point test that returns the collider
					// under the pointer, if there is one.
					hit = Physics2D.Raycast(mousePos, Vector2.zero);
					
					// Check if Mouse hits any collider
					if (!pointsList.Contains(mousePos))
					{
						if (hit.collider != null)
						{
							// Hits are matched by GameObject name rather than by reference, so any
							// two objects with the same name are treated alike.
							if ((hit.collider.name == Image_chast.name)|(hit.collider.name == Image_start.name))
							{
								//line обычный
								if (flag_vishel == false)
								{
									pointsList.Add(mousePos);
									
									line.SetVertexCount(pointsList.Count);
									
									line.SetPosition(pointsList.Count - 1, (Vector3)pointsList[pointsList.Count - 1]);
									
									// Only the trailing marker follows the pointer; the other one
									// stays at the stroke's origin.
									clon_kruga[1].transform.position = mousePos;
								}
								else
								{
									// After leaving the shape, the stroke resumes only if the
									// pointer comes back within 5 world units of the last point.
									// For example, with the last point at (0,0), a pointer at
									// (3,3.9) is 4.92 away and resumes, while (3,4) is exactly 5
									// away and does not.
									xx = Math.Pow(mousePos.x-pointsList[pointsList.Count - 1].x,2);
									yy = Math.Pow(mousePos.y-pointsList[pointsList.Count - 1].y,2);
									
									if (Math.Sqrt(xx+yy) < 5)
									{
										flag_vishel = false;
										pointsList.Add(mousePos);
										
										line.SetVertexCount(pointsList.Count);
										
										line.SetPosition(pointsList.Count - 1, (Vector3)pointsList[pointsList.Count - 1]);
									}
								}
							}
							// Reaching the end circle counts only if the pointer has not left the
							// shape since the last accepted point.
							if (hit.collider.name == Image_end.name)
							{
								if (flag_vishel == false)
								{
									// Clear the drawn line; the finished part now shows through
									// its fill colour instead.
									line.SetVertexCount(0);
									pointsList.RemoveRange(0, pointsList.Count);
									
									// Fill the finished part with the letter's colour.
									Image_chast.GetComponent<Image>().color = color;
									
									// If this is not the last part, hand over to the next stage;
									// otherwise the else branch finishes the letter.
									if (nomer_etapa < kolich_etapov-1)
									{
										krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
										krug_start [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
										krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = null;
										
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = null;
										
										// When the next stage's start and end entries are the same
										// Image, this blue sprite is overwritten by the red sprite
										// below and then restored by the name checks further down.
										krug_start [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().enabled = true;
										krug_start [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().sprite = sinii_krug;
										krug_start [nomer_tsifri,nomer_etapa+1].GetComponent<CircleCollider2D>().enabled = true;
										
										krug_end [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().enabled = true;
										krug_end [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().sprite = krasnii_krug;
										krug_end [nomer_tsifri,nomer_etapa+1].GetComponent<CircleCollider2D>().enabled = true;
										
										// Turn off the finished part's collider so that the next
										// stroke is confined to the new part.
										Image_chast.GetComponent<PolygonCollider2D>().enabled = false;
										Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = false;
										Image_chast.transform.GetChild(0).GetComponent<Image>().sprite = null;
										
										// Drop both markers; a new one is left at the end point.
										if (clon_kruga[0])
										{
										Destroy (clon_kruga[0]);
										}
										if (clon_kruga[1])
										{
										Destroy (clon_kruga[1]);
										}
										
										// Leave a marker where the stroke ended.
										clon_kruga[0] = (GameObject)Instantiate(prefab_kruga, mousePos, transform.rotation);
										clon_kruga[0].transform.SetParent (transform, false);
										clon_kruga[0].transform.position = mousePos;
										nomer_etapa ++;
										Image_chast = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+nomer_etapa);
										// Move the new part to the saved sibling position, the
										// slot part 0 held, which sets its draw order.
										Image_chast.transform.SetSiblingIndex(poryadok_etapov);
										Image_chast.GetComponent<PolygonCollider2D>().enabled = true;
										Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = true;
										
										// For the parts named here, the end circle is shown blue
										// like a start circle. In most of them the start and end
										// entries are the same Image, so this undoes the red
										// sprite set just above.
										if (Image_chast.name == "Image_2_chast_1")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if ((Image_chast.name == "Image_3_chast_1")|(Image_chast.name == "Image_3_chast_2"))
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if ((Image_chast.name == "Image_4_chast_1")|(Image_chast.name == "Image_4_chast_2")|(Image_chast.name == "Image_4_chast_3"))
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_5_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_7_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_9_chast_1")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_11_chast_1")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if ((Image_chast.name == "Image_13_chast_3")|(Image_chast.name == "Image_13_chast_4")|(Image_chast.name == "Image_13_chast_5"))
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_15_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_17_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_19_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_20_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if ((Image_chast.name == "Image_21_chast_2")|(Image_chast.name == "Image_21_chast_3"))
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if (Image_chast.name == "Image_25_chast_1")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										if ((Image_chast.name == "Image_28_chast_1")|(Image_chast.name == "Image_28_chast_2"))
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
										// Restart the stroke at the pointer. The pointer rests on
										// the circle just reached, which for continuing strokes is
										// also the next start circle, so drawing goes on without a
										// new press.
										zapusk_linii();
									}
									
									else //конец вообще, когда завершил рисовать фигуру. то есть вывод всего этого дерьма
									{
										// Last part: stop drawing, clear the markers, circles and
										// hint, and play a praise clip.
										isMousePressed = false;
										start = false;
										if (clon_kruga[0])
										{
										Destroy (clon_kruga[0]);
										}
										if (clon_kruga[1])
										{
										Destroy (clon_kruga[1]);
										}
										krug_start [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
										krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = null;
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = null;
										krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
										Image_chast.GetComponent<PolygonCollider2D>().enabled = false;
										Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = false;
										Image_chast.transform.GetChild(0).GetComponent<Image>().sprite = null;
										Camerass.GetComponent<AudioSource>().Stop();
										
										// Random.Range with int arguments excludes the maximum, so
										// n is 0–9 and always indexes one of the ten zvuk_molodes.
										int n = UnityEngine.Random.Range(0, 10); 
										Camerass.GetComponent<AudioSource>().clip = zvuk_molodes[n]; 
										Camerass.GetComponent<AudioSource>().volume = 1f; 
										Camerass.GetComponent<AudioSource>().Play();
									}
								}
							}
						}
						else if (start == true)
						{
							// The pointer is over no collider at all, so the stroke is marked as
							// having left the shape.
							flag_vishel = true;
						}
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Moves to the next letter of the range after hiding everything of the current letter,
	/// wrapping from the last letter to the first. StopAllCoroutines cuts off the voice sequence
	/// still pending for the old letter.
	/// </summary>
	public void prav_button ()
	{
		StopAllCoroutines ();
		Tsifra = GameObject.Find(nomer_tsifri+"");
		// Undo the reordering done as parts became current, by putting part i at poryadok_etapov −
		// i.
		for (int i = 0; i < Tsifra.transform.childCount; i++)
		{
			imag = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			imag.transform.SetSiblingIndex(poryadok_etapov - i);
		}
		
		Tsifra_k = GameObject.Find(nomer_tsifri+"k");
		for (int i = 0; i < Tsifra_k.transform.childCount; i++)
		{
			// The component arrays are indexed by child number, so this expects one circle Image
			// and one collider for each child of the k object.
			Tsifra_k.GetComponentsInChildren<CircleCollider2D>()[i].enabled = false;
			Tsifra_k.GetComponentsInChildren<Image>()[i].enabled = false;
			Tsifra_k.GetComponentsInChildren<Image>()[i].sprite = null;
		}
		Tsifra = GameObject.Find(nomer_tsifri+"");
		for (int i = 0; i < Tsifra.transform.childCount; i++)
		{
			imag = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			imag.transform.GetChild(0).GetComponent<Image>().enabled = false;
			imag.transform.GetChild(0).GetComponent<Image>().sprite = null;
			imag.GetComponent<Image>().enabled = false;
			imag.GetComponent<Image>().sprite = null;
			imag.GetComponent<PolygonCollider2D>().enabled = false;
			imag.transform.SetSiblingIndex(poryadok_etapov - i);
			
		}
		
		// Wrap around the range; for example, level 2 cycles through 4–7, so 7 goes to 4. Any
		// other letter steps up by one.
		if (dlya_save.obuchalka_tsifra == diapazon_kones)
		dlya_save.obuchalka_tsifra = diapazon_nachalo;
		else
		dlya_save.obuchalka_tsifra = dlya_save.obuchalka_tsifra + 1;
		
		// Keep nomer_tsifri in step with the saved letter, because ust_svet and Start read it.
		nomer_tsifri = dlya_save.obuchalka_tsifra;
		
		StartCoroutine (skazat_zvuk_tsifri ());
		
		
		// The stage must be reset before Start, which indexes the circles with it.
		nomer_etapa = 0;
		ust_svet();
		
		Start ();
		// Clears the old line and points and points Image_start and Image_end at the new letter's
		// circles. A stroke only begins if the pointer is over the new start circle.
		zapusk_linii ();
	}
	
	/// <summary>
	/// Same as prav_button, but steps back and wraps from the first letter of the range to the
	/// last; for example, at level 2 letter 4 goes to 7.
	/// </summary>
	public void lev_button ()
	{
		StopAllCoroutines ();
		Tsifra = GameObject.Find(nomer_tsifri+"");
		for (int i = 0; i < Tsifra.transform.childCount; i++)
		{
			imag = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			imag.transform.SetSiblingIndex(poryadok_etapov - i);
		}
		
		Tsifra_k = GameObject.Find(nomer_tsifri+"k");
		for (int i = 0; i < Tsifra_k.transform.childCount; i++)
		{
			Tsifra_k.GetComponentsInChildren<CircleCollider2D>()[i].enabled = false;
			Tsifra_k.GetComponentsInChildren<Image>()[i].enabled = false;
			Tsifra_k.GetComponentsInChildren<Image>()[i].sprite = null;
		}
		Tsifra = GameObject.Find(nomer_tsifri+"");
		for (int i = 0; i < Tsifra.transform.childCount; i++)
		{
			imag = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			imag.transform.GetChild(0).GetComponent<Image>().enabled = false;
			imag.transform.GetChild(0).GetComponent<Image>().sprite = null;
			imag.GetComponent<Image>().enabled = false;
			imag.GetComponent<Image>().sprite = null;
			imag.GetComponent<PolygonCollider2D>().enabled = false;
			imag.transform.SetSiblingIndex(poryadok_etapov - i);
			
		}
		
		if (dlya_save.obuchalka_tsifra == diapazon_nachalo)
		dlya_save.obuchalka_tsifra = diapazon_kones;
		else
		dlya_save.obuchalka_tsifra = dlya_save.obuchalka_tsifra - 1;
		
		nomer_tsifri = dlya_save.obuchalka_tsifra;
		
		StartCoroutine (skazat_zvuk_tsifri ());
		
		nomer_etapa = 0;
		ust_svet();
		
		Start ();
		zapusk_linii ();
	}
	
	/// <summary>
	/// Hides each mode button that dlya_save marks as switched off and packs the others, in the
	/// order go5, go2, go1, go4, go3, into consecutive slots starting at x[1], y[1]. For example,
	/// with the first two modes off, go1 takes slot 1 (go3's original place), go4 slot 2 and go3
	/// slot 3. At most five buttons are placed, so the slot number stays within the arrays.
	/// </summary>
	public void postroit_knopki ()
	{
		// Next free slot; this local shadows the double field of the same name.
		int xx = 1;
		
				
		if (dlya_save.flag_vikl_zapominalka == true)
		{
			go5.SetActive (false); 
			vkl_vikl_zapominalka.isOn = true;
		}
		else
		{	
			go5.SetActive (true); 
			// Place the button and advance to the next slot; z is set to 1.
			go5.transform.localPosition = new Vector3 (x [xx], y [xx], 1f); xx ++;
			vkl_vikl_zapominalka.isOn = false;
		}
		
		if (dlya_save.flag_vikl_shariki == true)
		{
			go2.SetActive (false); 
			vkl_vikl_shariki.isOn = true;
		}
		else
		{	
			go2.SetActive (true); 
			go2.transform.localPosition = new Vector3 (x [xx], y [xx], 1f); xx ++;
			vkl_vikl_shariki.isOn = false;
		}
		
		if (dlya_save.flag_vikl_polet == true)
		{
			go1.SetActive (false); 
			vkl_vikl_polet.isOn = true;
		}
		else
		{ 
			go1.SetActive (true); 
			go1.transform.localPosition = new Vector3 (x [xx], y [xx], 1f); xx ++;
			vkl_vikl_polet.isOn = false;
		}
		
		if (dlya_save.flag_vikl_ugadaika == true)
			{ 
				go4.SetActive (false); 
				vkl_vikl_ugadaika.isOn = true;
			}
		else
			{ 
				go4.SetActive (true); 
				go4.transform.localPosition = new Vector3 (x [xx], y [xx], 1f); xx ++;
				vkl_vikl_ugadaika.isOn = false;
			}

		if (dlya_save.flag_vikl_obuchalki == true)
			{
				go3.SetActive (false); 
				vkl_vikl_obuchalka.isOn = true;
			}
			else
			{ 
				go3.SetActive (true); 
				go3.transform.localPosition = new Vector3 (x [xx], y [xx], 1f); xx ++;
				vkl_vikl_obuchalka.isOn = false;
			}
	
	}
	/// <summary>
	/// Coroutine that plays the prompt clip on the camera's AudioSource, waits for its length, then
	/// plays the current letter's name. The letter is read after the wait, so it uses
	/// dlya_save.obuchalka_tsifra as it is at that moment.
	/// </summary>
	public IEnumerator skazat_zvuk_tsifri () 
	{
		Camerass.GetComponent<AudioSource>().clip = zvuk_napishi; 
		Camerass.GetComponent<AudioSource>().volume = 1f; 
		Camerass.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (Camerass.GetComponent<AudioSource>().clip.length);
		Camerass.GetComponent<AudioSource>().clip = zvuk_tsifri [dlya_save.obuchalka_tsifra]; 
		Camerass.GetComponent<AudioSource>().volume = 1f; 
		Camerass.GetComponent<AudioSource>().Play();
	}
	

	/// <summary>
	/// Starts or resets a stroke at the pointer. It clears the markers, line and points, points
	/// Image_start and Image_end at the current stage's circles, and begins drawing only when the
	/// pointer is on the start circle. Update calls it on every press, and the stage-advance code
	/// calls it so that drawing carries on from the circle just reached.
	/// </summary>
	void zapusk_linii()
		{
		if (clon_kruga[0])
				{
				Destroy (clon_kruga[0]);
				}
				if (clon_kruga[1])
				{
				Destroy (clon_kruga[1]);
				}
				
				 Image_start = krug_start [nomer_tsifri,nomer_etapa].gameObject;
				Image_end = krug_end [nomer_tsifri,nomer_etapa].gameObject;
					Vector2 mousePos = Camerass.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
					
					flag_vishel = false;
					// The field copy must be set before nnn runs, since nnn places its marker at
					// this.mousePos.
					this.mousePos = mousePos;
					// Marks the pointer as held even when called in the middle of a drag, so
					// Update keeps drawing.
					isMousePressed = true;
					line.SetVertexCount(0);
					pointsList.RemoveRange(0, pointsList.Count);
				
					// No stroke exists until the start circle is confirmed below.
					start = false;
					end = false;
					hit = Physics2D.Raycast(mousePos, Vector2.zero);
					if (hit.collider != null)
					{
					if (hit.collider.name == Image_start.name)
					{
					// These parts are completed on the first touch of their start circle by
					// calling nnn. nnn may advance to the next part and call this method again, so
					// the checks that follow see the new part's name.
					if (Image_chast.name == "Image_2_chast_1")
						{
						nnn ();
						}
			if ((Image_chast.name == "Image_3_chast_1")|(Image_chast.name == "Image_3_chast_2"))
			{
			nnn ();
			}
			
			if ((Image_chast.name == "Image_4_chast_1")|(Image_chast.name == "Image_4_chast_2")|(Image_chast.name == "Image_4_chast_3"))
			{
			nnn ();
			}
			if (Image_chast.name == "Image_5_chast_2")
			{
			nnn ();
			}
			
			if (Image_chast.name == "Image_7_chast_2")
					{
					nnn ();
					}
					
					if (Image_chast.name == "Image_9_chast_1")
						{
						nnn ();
						}
						
						if (Image_chast.name == "Image_11_chast_1")
							{
							nnn ();
							}
							
							if ((Image_chast.name == "Image_13_chast_3")|(Image_chast.name == "Image_13_chast_4")|(Image_chast.name == "Image_13_chast_5"))
								{
								nnn ();
								}
								
									if (Image_chast.name == "Image_15_chast_2")
									{
									nnn ();
									}
									
										if (Image_chast.name == "Image_17_chast_2")
										{
										nnn ();
										}
										
											if (Image_chast.name == "Image_19_chast_2")
											{
											nnn ();
											}
											
												if (Image_chast.name == "Image_20_chast_2")
												{
												nnn ();
												}
												
													if ((Image_chast.name == "Image_21_chast_2")|(Image_chast.name == "Image_21_chast_3"))
													{
													nnn ();
													}
													
														if (Image_chast.name == "Image_25_chast_1")
														{
														nnn ();
														}
														
														if ((Image_chast.name == "Image_28_chast_1")|(Image_chast.name == "Image_28_chast_2"))
														{
														nnn ();
														}
						// The first point of the stroke is the touch point.
						pointsList.Add(mousePos);
						line.SetVertexCount(pointsList.Count);
						line.SetPosition(pointsList.Count - 1, (Vector3)pointsList[pointsList.Count - 1]); 
						
							start = true;
							// Two markers in the letter's colour: slot 0 stays here, and Update
							// moves slot 1 to follow the pointer.
							clon_kruga[0] = (GameObject)Instantiate(prefab_kruga, mousePos, transform.rotation);
							clon_kruga[0].transform.SetParent (transform, false);
							clon_kruga[0].transform.position = mousePos;
							clon_kruga[0].GetComponent<Image>().color = color;
							clon_kruga[1] = (GameObject)Instantiate(prefab_kruga, mousePos, transform.rotation);
							clon_kruga[1].transform.SetParent (transform, false);
							clon_kruga[1].transform.position = mousePos;
							clon_kruga[1].GetComponent<Image>().color = color;
			}
					}
		}
	/// <summary>
	/// Restarts the current letter from its first part. It hides the letter's circles and parts,
	/// restores the part order, replays the prompt and letter name, then reruns Start and
	/// zapusk_linii. Finished parts lose their colour because Start sets every part to white.
	/// </summary>
	public void steret ()
		{
		nomer_etapa = 0;
		Tsifra_k = GameObject.Find(nomer_tsifri+"k");
		for (int i = 0; i < Tsifra_k.transform.childCount; i++)
		{
			Tsifra_k.GetComponentsInChildren<CircleCollider2D>()[i].enabled = false;
			Tsifra_k.GetComponentsInChildren<Image>()[i].enabled = false;
			Tsifra_k.GetComponentsInChildren<Image>()[i].sprite = null;
		}
		Tsifra = GameObject.Find(nomer_tsifri+"");
		for (int i = 0; i < Tsifra.transform.childCount; i++)
		{
			imag = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+i);
			imag.transform.GetChild(0).GetComponent<Image>().enabled = false;
			imag.transform.GetChild(0).GetComponent<Image>().sprite = null;
			imag.GetComponent<Image>().enabled = false;
			imag.GetComponent<Image>().sprite = null;
			imag.GetComponent<PolygonCollider2D>().enabled = false;
			imag.transform.SetSiblingIndex(poryadok_etapov - i);
			
		}
		StartCoroutine (skazat_zvuk_tsifri ());
		Start ();
		zapusk_linii ();
		}
		
		/// <summary>
		/// Finishes the current stage the way Update does when the end circle is reached. It fills
		/// the part, then either moves to the next part and restarts the stroke, or, on the last
		/// part, ends drawing and plays a praise clip. Unlike that path it leaves the old circles'
		/// sprites set, and for letter 8 it moves the last part back by one sibling index.
		/// </summary>
		void nnn ()
		{
			line.SetVertexCount(0);
								pointsList.RemoveRange(0, pointsList.Count);
							
								Image_chast.GetComponent<Image>().color = color;
							
								if (nomer_etapa < kolich_etapov-1)
								{
									krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
									krug_start [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
									krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
									krug_end [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
								
									krug_start [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().enabled = true;
									krug_start [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().sprite = sinii_krug;
									krug_start [nomer_tsifri,nomer_etapa+1].GetComponent<CircleCollider2D>().enabled = true;
								
									krug_end [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().enabled = true;
									krug_end [nomer_tsifri,nomer_etapa+1].GetComponent<Image>().sprite = krasnii_krug;
									krug_end [nomer_tsifri,nomer_etapa+1].GetComponent<CircleCollider2D>().enabled = true;
								
									Image_chast.GetComponent<PolygonCollider2D>().enabled = false;
									Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = false;
									if (clon_kruga[0])
									{
									Destroy (clon_kruga[0]);
									}
									if (clon_kruga[1])
									{
									Destroy (clon_kruga[1]);
									}
									clon_kruga[0] = (GameObject)Instantiate(prefab_kruga, mousePos, transform.rotation);
									clon_kruga[0].transform.SetParent (transform, false);
									clon_kruga[0].transform.position = mousePos;
									nomer_etapa ++;
									Image_chast = GameObject.Find("Image_"+nomer_tsifri+"_chast_"+nomer_etapa);
									Image_chast.transform.SetSiblingIndex(poryadok_etapov);
									Image_chast.GetComponent<PolygonCollider2D>().enabled = true;
									Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = true;
									
									
									
									
									if (Image_chast.name == "Image_2_chast_1")
										{
											krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
									
									
									if ((Image_chast.name == "Image_3_chast_1")|(Image_chast.name == "Image_3_chast_2"))
									{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
									}
									
										if ((Image_chast.name == "Image_4_chast_1")|(Image_chast.name == "Image_4_chast_2")|(Image_chast.name == "Image_4_chast_3"))
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
											if (Image_chast.name == "Image_5_chast_2")
											{
											krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
											}
											
					if (Image_chast.name == "Image_7_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
												if (Image_chast.name == "Image_9_chast_1")
												{
												krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
												}
			
										if (Image_chast.name == "Image_11_chast_1")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
												if ((Image_chast.name == "Image_13_chast_3")|(Image_chast.name == "Image_13_chast_4")|(Image_chast.name == "Image_13_chast_5"))
												{
												krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
												}
										
									if (Image_chast.name == "Image_15_chast_2")
									{
									krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
									}
									
										if (Image_chast.name == "Image_17_chast_2")
										{
										krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
										}
										
											if (Image_chast.name == "Image_19_chast_2")
											{
											krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
											}
											
												if (Image_chast.name == "Image_20_chast_2")
												{
												krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
												}
												
													if ((Image_chast.name == "Image_21_chast_2")|(Image_chast.name == "Image_21_chast_3"))
													{
													krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
													}
													
														if (Image_chast.name == "Image_25_chast_1")
														{
														krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
														}
														
														if ((Image_chast.name == "Image_28_chast_1")|(Image_chast.name == "Image_28_chast_2"))
														{
														krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().sprite = sinii_krug;
														}
									
									zapusk_linii();
								}
								
								else //конец вообще, когда завершил рисовать фигуру. то есть вывод всего этого дерьма
								{
								isMousePressed = false;
								start = false;
								if (clon_kruga[0])
								{
								Destroy (clon_kruga[0]);
								}
								if (clon_kruga[1])
								{
								Destroy (clon_kruga[1]);
								}
								krug_start [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
								krug_end [nomer_tsifri,nomer_etapa].GetComponent<CircleCollider2D>().enabled = false;
								krug_start [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
								krug_end [nomer_tsifri,nomer_etapa].GetComponent<Image>().enabled = false;
								Image_chast.GetComponent<PolygonCollider2D>().enabled = false;
								Image_chast.transform.GetChild(0).GetComponent<Image>().enabled = false;
								// For letter 8 the finished last part moves one sibling index
								// lower, which changes its draw order among its siblings.
								if (nomer_tsifri == 8)
								{
									Image_chast.transform.SetSiblingIndex(Image_chast.transform.GetSiblingIndex() - 1);
									flag_8 = false;
								}
								Camerass.GetComponent<AudioSource>().Stop();
				  
								
								// Same pick as in Update: an index 0–9 into the praise clips.
								int n = UnityEngine.Random.Range(0, 10); 
								Camerass.GetComponent<AudioSource>().clip = zvuk_molodes[n]; 
								Camerass.GetComponent<AudioSource>().volume = 1f; 
								Camerass.GetComponent<AudioSource>().Play();
								}
		}

	/// <summary>
	/// Maps the letter number to its colour and applies it to both ends of the line. Several
	/// letters share a colour; for example, 8, 11 and 24 are all (0,38,255). A number outside 1–33
	/// leaves color unchanged.
	/// </summary>
	private void ust_svet()
	{
		if (nomer_tsifri == 1)
		{
		color = new Color32(255, 0, 0, 255);
		}
		if (nomer_tsifri == 2)
		{
		color = new Color32(254, 106, 0, 255);
		}
		if (nomer_tsifri == 3)
		{
		color = new Color32(255, 216, 0, 255);
		}
		if (nomer_tsifri == 4)
		{
		color = new Color32(182, 255, 0, 255);
		}
		if (nomer_tsifri == 5)
		{
		color = new Color32(255, 0, 110, 255);
		}
		if (nomer_tsifri == 6)
		{
		color = new Color32(72, 0, 255, 255);
		}
		if (nomer_tsifri == 7)
		{
		color = new Color32(76, 255, 0, 255);
		}
		if (nomer_tsifri == 8)
		{
		color = new Color32(0, 38, 255, 255);
		}
		if (nomer_tsifri == 9)
		{
		color = new Color32(255, 0, 220, 255);
		}
		if (nomer_tsifri == 10)
		{
		color = new Color32(0, 255, 33, 255);
		}
		if (nomer_tsifri == 11)
		{
		color = new Color32(0, 38, 255, 255);
		}
		if (nomer_tsifri == 12)
		{
		color = new Color32(127, 0, 110, 255);
		}
		if (nomer_tsifri == 13)
		{
		color = new Color32(127, 0, 0, 255);
		}
		if (nomer_tsifri == 14)
		{
		color = new Color32(255, 0, 0, 255);
		}
		if (nomer_tsifri == 15)
		{
		color = new Color32(0, 127, 127, 255);
		}
		if (nomer_tsifri == 16)
		{
		color = new Color32(91, 127, 0, 255);
		}
		if (nomer_tsifri == 17)
		{
		color = new Color32(255, 216, 0, 255);
		}
		if (nomer_tsifri == 18)
		{
		color = new Color32(0, 74, 127, 255);
		}
		if (nomer_tsifri == 19)
		{
		color = new Color32(127, 0, 55, 255);
		}
		if (nomer_tsifri == 20)
		{
		color = new Color32(255, 106, 0, 255);
		}
		if (nomer_tsifri == 21)
		{
		color = new Color32(255, 0, 110, 255);
		}
		if (nomer_tsifri == 22)
		{
		color = new Color32(0, 127, 14, 255);
		}
		if (nomer_tsifri == 23)
		{
		color = new Color32(127, 106, 0, 255);
		}
		if (nomer_tsifri == 24)
		{
		color = new Color32(0, 38, 255, 255);
		}
		if (nomer_tsifri == 25)
		{
		color = new Color32(255, 0, 0, 255);
		}
		if (nomer_tsifri == 26)
		{
		color = new Color32(255, 216, 0, 255);
		}
		if (nomer_tsifri == 27)
		{
		color = new Color32(255, 0, 110, 255);
		}
		if (nomer_tsifri == 28)
		{
		color = new Color32(0, 19, 127, 255);
		}
		if (nomer_tsifri == 29)
		{
		color = new Color32(0, 255, 33, 255);
		}
		if (nomer_tsifri == 30)
		{
		color = new Color32(255, 127, 182, 255);
		}
		if (nomer_tsifri == 31)
		{
		color = new Color32(0, 255, 144, 255);
		}
		if (nomer_tsifri == 32)
		{
		color = new Color32(33, 0, 127, 255);
		}
		if (nomer_tsifri == 33)
		{
		color = new Color32(0, 148, 255, 255);
		}
		// The line gets one flat colour; the markers and finished parts read color separately when
		// they are made or filled.
		line.SetColors(color, color);
	}
}
