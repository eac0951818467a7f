/*
 * Runs a letter-matching round: slots are filled with distinct random letters from the current
 * level's range, one slot becomes the target, and its letter is shown on the draggable object
 * named x while a prompt clip and the letter's clip play. Start picks the range from
 * dlya_save.Uroven_igri, loads the sounds and sprites for that range and deals the first round.
 * Update lets the player drag x by touch. On a correct drop, stolknovenie reads bukvi and
 * tsvet_dlya_bukvi, replaces hit, and either picks the next target or, after three matches, calls
 * novoezadanie. The component also lays out the buttons for the other games.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;


public class zapominalka : MonoBehaviour
{
    public Toggle vkl_vikl_obuchalku;
    public Toggle vkl_vikl_shariki;
    public Toggle vkl_vikl_polet;
    public Toggle vkl_vikl_pishem;
    public Toggle vkl_vikl_ugadaika;



    public Text text_uchim_bukvi;
    /// <summary>
    /// Highest letter number. The arrays below are sized kol_bukv + 1, so indices 1..28 are valid
    /// and index 0 is never loaded.
    /// </summary>
    public static int kol_bukv=28;
    /// <summary>
    /// Inclusive bounds of the letter numbers used at this level, set in Start. novoezadanie draws
    /// from them, and only these indices get sounds and sprites loaded.
    /// </summary>
    private int diapazon_nachalo;
    private int diapazon_kones;
    private GameObject zadanie;
    public AudioClip[] zvuk_tsifri = new AudioClip[kol_bukv + 1];
    private AudioClip zvuk_naidi = new AudioClip();
    /// <summary>
    /// bukvi holds the sprite shown on x and put into a slot after a match; bukvi_pustie, loaded
    /// from Bukvi/pustie, is what novoezadanie first puts into each slot.
    /// </summary>
    public Sprite[] bukvi = new Sprite[kol_bukv + 1];
    public Sprite[] bukvi_pustie = new Sprite[kol_bukv + 1];
    public Color32[] tsvet_dlya_bukvi=new Color32[kol_bukv + 1];
    

    private Vector3 positsiya = new Vector3(1, 1, 1);
    Vector3 distantsiya;
    /// <summary>
    /// Saved local positions of the five game buttons, using indices 1..5. postroit_knopki packs
    /// the visible buttons into these slots in order.
    /// </summary>
    private float[] x = new float[6];
    private float[] y = new float[6];
    private Vector3 shirina_ecrana;
    Vector3 shirina_ecrana_world;
    Vector3 vec;
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go4;
    public GameObject go6;
    /// <summary>
    /// Result of the raycast made when a touch began; while it names x, moved and ended touches
    /// drag x. stolknovenie overwrites it after a match with a raycast at a far point, which ends
    /// the drag.
    /// </summary>
    public RaycastHit2D hit;
    /// <summary>
    /// Marks the letters already dealt in the current round (1 means taken), indexed by letter
    /// number.
    /// </summary>
    private int[] proverkamassiva = new int[kol_bukv + 1];
    public Text rezultatText1;
    public Text rezultatText2;
    /// <summary>
    /// When true, the next Update starts the povtor_zadaniya coroutine.
    /// </summary>
    private bool pauza_dlya_povtora = false;
    /// <summary>
    /// Number of slots per round, copied from dlya_save.kolmest when this component is created. The
    /// slots are the objects named 1..kolmest_mestnoe.
    /// </summary>
    private int kolmest_mestnoe = dlya_save.kolmest;
    private int sluchain;
    private float z;
    private AudioSource audio_istochnik;
    private GameObject Camerass;
    
    public void Start()
    {
        
        
        // A saved value of 111 sets the cumulative-range flag and 100 clears it; any other value
        // leaves the current dlya_save value unchanged.
        if (PlayerPrefs.GetInt("flag_izmenit_diapazon_tsifr")==111)
        {
            dlya_save.flag_izmenit_diapazon_tsifr = true;
        
        }
        if (PlayerPrefs.GetInt("flag_izmenit_diapazon_tsifr")==100)
        {         
            dlya_save.flag_izmenit_diapazon_tsifr = false ;
        }
        
        // These positions must be captured before postroit_knopki moves the buttons. Slot 1 is
        // where go3 starts, followed by go2, go1, go4 and go6.
        x[1] = go3.transform.localPosition.x;
        y[1] = go3.transform.localPosition.y;
        x[2] = go2.transform.localPosition.x;
        y[2] = go2.transform.localPosition.y;
        x[3] = go1.transform.localPosition.x;
        y[3] = go1.transform.localPosition.y;
        x[4] = go4.transform.localPosition.x;
        y[4] = go4.transform.localPosition.y;
        x[5] = go6.transform.localPosition.x;
        y[5] = go6.transform.localPosition.y;

        postroit_knopki();
        if (dlya_save.flag_vikl_obuchalki == true)
        {
            vkl_vikl_obuchalku.isOn = true;
        }
        else
        {
            vkl_vikl_obuchalku.isOn = false;
        }
        if (dlya_save.flag_vikl_polet==true)
        {
            vkl_vikl_polet.isOn = true;
        }
        else
        {
            vkl_vikl_polet.isOn = false;
        }
        if (dlya_save.flag_vikl_shariki==true)
        {
            vkl_vikl_shariki.isOn = true;
        }
        else
        {
            vkl_vikl_shariki.isOn = false;
        }
        if (dlya_save.flag_vikl_ugadaika == true)
        {
            vkl_vikl_ugadaika.isOn = true;
        }
        else
        {
            vkl_vikl_ugadaika.isOn = false;
        }
        if (dlya_save.flag_vikl_pishem == true)
        {
            vkl_vikl_pishem.isOn = true;
        }
        else
        {
            vkl_vikl_pishem.isOn = false;
        }


        // Each level fixes a range of letter numbers, e.g. level 2 gives 4..7. obuchalka_tsifra
        // receives the first number of that range.
        if (dlya_save.Uroven_igri == 1)
        {
       text_uchim_bukvi.text=ArabicSupport.ArabicFixer.Fix("ا ب ت",false,false);
                    dlya_save.obuchalka_tsifra = 1;
                    diapazon_nachalo = 1;
                    diapazon_kones = 3;

        }

        if (dlya_save.Uroven_igri == 2)
        {
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ث ج ح خ", false, false);
            dlya_save.obuchalka_tsifra = 4;
            diapazon_kones = 7;
            diapazon_nachalo = 4;            
        }

        if (dlya_save.Uroven_igri == 3)
        {
         text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("د ذ ر ز", false, false);
        
            dlya_save.obuchalka_tsifra = 8;
            diapazon_kones = 11;
            diapazon_nachalo = 8;           
        }
        if (dlya_save.Uroven_igri == 4)
        {
             
           text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("س ش ص ض", false, false);
            dlya_save.obuchalka_tsifra = 12;
            diapazon_kones = 15;
            diapazon_nachalo = 12;
        }
        if (dlya_save.Uroven_igri == 5)
        {      
          text_uchim_bukvi.text= ArabicSupport.ArabicFixer.Fix("ط ظ ع غ", false, false);
            dlya_save.obuchalka_tsifra = 16;
            diapazon_kones = 19;
            diapazon_nachalo = 16;
        }
        if (dlya_save.Uroven_igri == 6)
        {        
           text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ف ق ك ل", false, false);
            dlya_save.obuchalka_tsifra = 20;
            diapazon_kones = 23;
            diapazon_nachalo = 20;
        }
        // Any level from 7 up is stored back as 7 and uses 24..kol_bukv, that is 24..28.
        if (dlya_save.Uroven_igri >= 7)
        {
            dlya_save.Uroven_igri = 7;
                   
         text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("م ن ه و ي", false, false);
            dlya_save.obuchalka_tsifra = 24;
            diapazon_kones = kol_bukv;
            diapazon_nachalo = 24;
        }
        // With the flag set, the range starts at letter 1 and keeps the level's end, e.g. level 3
        // becomes 1..11, and the label shows that span.
        if (dlya_save.flag_izmenit_diapazon_tsifr == true)
        {
            diapazon_nachalo = 1;
            if (dlya_save.Uroven_igri == 1)
            {
           text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا ب ت", false, false);
              }
            if (dlya_save.Uroven_igri == 2)
            {
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا - ج ح خ", false, false);
            } if (dlya_save.Uroven_igri == 3)
            {
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا - ذ ر ز", false, false);
            } if (dlya_save.Uroven_igri == 4)
            {
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا - ش ص ض", false, false);
            } if (dlya_save.Uroven_igri == 5)
            {
        
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا - ظ ع غ", false, false);
            } if (dlya_save.Uroven_igri == 6)
            {
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا - ق ك ل", false, false);
            } if (dlya_save.Uroven_igri == 7)
            {
          text_uchim_bukvi.text = ArabicSupport.ArabicFixer.Fix("ا - ه و ي", false, false);
            }
            
        }
        
        // audio_istochnik is the same AudioSource that okonchanie_audio plays on, and its clip
        // length sets the wait there.
        audio_istochnik = this.GetComponent<AudioSource>();
        zadanie = GameObject.Find("x");
        z = zadanie.transform.position.z;
        // The starting position of x is stored so stolknovenie can move x back to it after each
        // match.
        dlya_save.poziciya_zadaniya = zadanie.transform.position;
        // Only the letters in the range are loaded, and the other entries of these arrays stay
        // null, so every letter index used later must lie in the range.
        for (int i = diapazon_nachalo; i <= diapazon_kones; i++)
        {
            zvuk_tsifri[i]=(AudioClip)Resources.Load("zvuki_tsifr_rus/" + i, typeof(AudioClip));
            bukvi[i] = (Sprite)Resources.Load("Bukvi/" + i, typeof(Sprite));
            bukvi_pustie[i] = (Sprite)Resources.Load("Bukvi/pustie/" + i, typeof(Sprite));
        }
        zvuk_naidi = (AudioClip) Resources.Load("naidi", typeof(AudioClip));

        Camerass = GameObject.Find("Camera");
        // Top-right screen corner in world space. Update clamps a dropped x between this point and
        // its negation on both axes.
        shirina_ecrana = new Vector3(Screen.width, Screen.height, 1);
        shirina_ecrana_world = Camerass.GetComponent<Camera>().ScreenToWorldPoint(shirina_ecrana);
        // Must run last, because it needs zadanie and the loaded sprites and clips.
        novoezadanie();

    }

    // Update is called once per frame
    void Update()
    {
      
        // povtor_zadaniya clears the flag on its first step, so only one repeat timer is started
        // per cycle.
        if (pauza_dlya_povtora == true)
        {
            StartCoroutine("povtor_zadaniya");          
        }
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                // A new touch raycasts at its world point. If it hits x, the offset from x's
                // position is kept so x does not jump to the finger.
                Vector2 pos = Camerass.GetComponent<Camera>().ScreenToWorldPoint(touch.position);
                hit = Physics2D.Raycast(pos, Vector2.zero);
                if (hit.collider != null && hit.collider.name == "x")
                {
                    distantsiya = new Vector3(pos.x - zadanie.GetComponent<RectTransform>().position.x, pos.y - zadanie.GetComponent<RectTransform>().position.y, z);
                }
            }
            // x follows the finger minus that offset and keeps its depth z.
            if (touch.phase == TouchPhase.Moved)
            {
                if (hit.collider != null && hit.collider.name == "x")
                {
                    vec = Camerass.GetComponent<Camera>().ScreenToWorldPoint(touch.position) - distantsiya;
                    zadanie.GetComponent<RectTransform>().position = new Vector3(vec.x, vec.y, z);
                }

            }
            // On release the position is clamped and the depth is set to 20, e.g. with the corner
            // at (5, 3), a drop at (7, -4) lands at (5, -3).
            if (touch.phase == TouchPhase.Ended)
            {
                if (hit.collider != null && hit.collider.name == "x")
                {
                    vec = Camerass.GetComponent<Camera>().ScreenToWorldPoint(touch.position) - distantsiya;
                    if (vec.x <= -shirina_ecrana_world.x)
                    {
                        vec.x = -shirina_ecrana_world.x;
                    }
                    if (vec.y <= -shirina_ecrana_world.y)
                    {
                        vec.y = -shirina_ecrana_world.y;
                    }
                    if (vec.x >= shirina_ecrana_world.x)
                    {
                        vec.x = shirina_ecrana_world.x;
                    }
                    if (vec.y >= shirina_ecrana_world.y)
                    {
                        vec.y = shirina_ecrana_world.y;
                    }
                    zadanie.GetComponent<RectTransform>().position = new Vector3(vec.x, vec.y, 20);
                }

            }

        }

    }


    /// <summary>
    /// Deals a new round and restarts the 15-second repeat timer.
    /// </summary>
    public void novoezadanie()
    {      
      for (int i = diapazon_nachalo; i <= diapazon_kones; i++)
        {
            proverkamassiva[i] = 0;
        }
	   
        // A letter that is already taken steps i back by one so the slot is drawn again, which
        // means the range must hold at least kolmest_mestnoe letters. Slot i gets the empty
        // sprite, and its letter number is stored in dlya_save.vibor_tsifri[i].
        for (int i = 1; i <= kolmest_mestnoe; i++)
        {
            sluchain = UnityEngine.Random.Range(diapazon_nachalo,diapazon_kones+1);
            if (proverkamassiva[sluchain] == 0)
            {
                proverkamassiva[sluchain] = 1;
                GameObject.Find(i.ToString()).GetComponent<Image>().sprite = bukvi_pustie[sluchain];
                dlya_save.vibor_tsifri[i] = sluchain;
            }
            else
            {
                i--;
            }
        }
        // The target slot is chosen at random from 1..kolmest_mestnoe. x shows that slot's filled
        // letter, and its sounds play.
        sluchain = UnityEngine.Random.Range(1, kolmest_mestnoe + 1);
        dlya_save.tsifra_zadanie = sluchain;
        zadanie.GetComponent<Image>().sprite = bukvi[dlya_save.vibor_tsifri[sluchain]];
        StartCoroutine(okonchanie_audio(dlya_save.vibor_tsifri[sluchain]));
        // Stopping the coroutine by name cancels a pending repeat started in Update, and setting
        // the flag makes the next Update start a fresh 15-second wait.
        StopCoroutine("povtor_zadaniya");
        pauza_dlya_povtora = true;
       
    }
   


    /// <summary>
    /// Waits 15 seconds, replays the prompt for the current target slot, then sets the flag again
    /// so Update starts the next wait.
    /// </summary>
    IEnumerator povtor_zadaniya()

    {
        pauza_dlya_povtora = false;
        float delaytime = 15;
        yield return new WaitForSeconds(delaytime);
        StartCoroutine(okonchanie_audio(dlya_save.vibor_tsifri[dlya_save.tsifra_zadanie]));
        pauza_dlya_povtora = true;
    }
    /// <summary>
    /// Plays the prompt clip, waits for its full length, then plays the clip of letter s. s is a
    /// letter number, not a slot number.
    /// </summary>
    public IEnumerator okonchanie_audio(int s)
    {
        this.GetComponent<AudioSource>().clip = zvuk_naidi;
        this.GetComponent<AudioSource>().Play();      
        yield return new WaitForSeconds(audio_istochnik.clip.length);

        this.GetComponent<AudioSource>().clip = zvuk_tsifri[s];
        this.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Lets other components, such as stolknovenie, start the prompt coroutine on this object.
    /// </summary>
    public void funksiya_dlya_okonchaniya_audio(int s)
    {
        StartCoroutine(okonchanie_audio(s));
        
    }
    /// <summary>
    /// Shows each game button whose off-flag is false, hides the rest and sets the matching toggle
    /// so that on means hidden. Visible buttons fill the saved slots in the fixed order polet,
    /// shariki, ugadaika, obuchalki, pishem, e.g. with polet and shariki off, go4 moves to slot 1
    /// and go3 to slot 2.
    /// </summary>
    public void postroit_knopki()
    {
        // Next free slot index. It grows only when a button is shown, so it never passes 5 and
        // stays within x and y.
        int j=1;
        if (dlya_save.flag_vikl_polet == true)
        {
            go1.SetActive(false);
            vkl_vikl_polet.isOn = true;
        }
        else
        {
            go1.SetActive(true);
            go1.transform.localPosition=new Vector3(x[j],y[j],1);
            j++;
            vkl_vikl_polet.isOn = false;
        }
        if (dlya_save.flag_vikl_shariki == true)
        {
            go2.SetActive(false);
            vkl_vikl_shariki.isOn = true;

        }
        else
        {
            go2.SetActive(true);
            go2.transform.localPosition = new Vector3(x[j], y[j], 1);
            j++;
            vkl_vikl_shariki.isOn = false;
        }
        if (dlya_save.flag_vikl_ugadaika == true)
        {
            go4.SetActive(false);
            vkl_vikl_ugadaika.isOn = true;
        }
        else
        {
            go4.SetActive(true);
            go4.transform.localPosition = new Vector3(x[j], y[j], 1);
            j++;
            vkl_vikl_ugadaika.isOn = false;
        }
        if (dlya_save.flag_vikl_obuchalki == true)
        {
            go3.SetActive(false);
            vkl_vikl_obuchalku.isOn = true;
        }
        else
        {
            go3.SetActive(true);
            go3.transform.localPosition = new Vector3(x[j], y[j], 1);
            j++;
            vkl_vikl_obuchalku.isOn = false;
        }
        if (dlya_save.flag_vikl_pishem == true)
        {
            go6.SetActive(false);
            vkl_vikl_pishem.isOn = true;
        }
        else
        {
            go6.SetActive(true);
            go6.transform.localPosition = new Vector3(x[j], y[j], 1);
            j++;
            vkl_vikl_pishem.isOn = false;
        }
    }
}
