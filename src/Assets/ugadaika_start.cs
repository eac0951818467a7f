/*
 * Runs the letter-guessing screen. Start loads 28 letter sprites and sounds, hooks each numbered
 * button to its ugadaika_stolknovenie handler, and uses the saved level in dlya_save.Uroven_igri
 * to choose how many letters are playable. zadanie picks a letter from 1..diapazon_kones that has
 * not been asked yet this round, using proverka_random and kol_vibrannih. It stores that letter in
 * dlya_save.ugadaika_tsifra_zadanie, and okonchanie_audio speaks the prompt before re-enabling
 * presses through dlya_save.flag_najatie. Once every letter in range has been asked,
 * vibor_sluchainogo raises the level, shows the new-letters panel, saves the level and resets the
 * round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ArabicSupport;

public class ugadaika_start : MonoBehaviour {


    /// <summary>
    /// Index i holds the sprite loaded from "Bukvi/i" for i from 1 to 28; Start never fills slot 0.
    /// </summary>
    public Sprite[] Bukvi = new Sprite[29];

    public Toggle vkl_vikl_obuchalku;
    public Toggle vkl_vikl_shariki;
    public Toggle vkl_vikl_polet;
    public Toggle vkl_vikl_zapominalka;
    public Toggle vkl_vikl_pishem;
    public Toggle otkl_Vnimanie;

    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go5;
    public GameObject go6;

    public Color32[] tsvet_dlya_bukvi = new Color32[29];

    /// <summary>
    /// Slots 1 to 5 hold screen positions captured in Start. postroit_knopki hands them out in
    /// order to the visible menu buttons, so a hidden button leaves no gap; slot 0 is unused.
    /// </summary>
    private float[] x = new float[6];
    private float[] y = new float[6];


    /// <summary>
    /// Indexed like Bukvi: entry i is the spoken sound for letter i, with slot 0 unused.
    /// </summary>
    public AudioClip[] zvuk_tsifri = new AudioClip[29];
    private AudioClip zvuk_naidi = new AudioClip();
    private AudioClip zvuk_poprobui_eshe_raz = new AudioClip();    
    private int sluchain;


    /// <summary>
    /// Counts the letters asked so far this round. When it equals diapazon_kones, every letter in
    /// range has been used and the next call to vibor_sluchainogo starts a new level.
    /// </summary>
    private int kol_vibrannih;
    /// <summary>
    /// A value of 1 marks a letter index already asked this round. Only indexes 1..diapazon_kones
    /// are ever cleared or checked.
    /// </summary>
    public int[] proverka_random = new int[29];

    private int prov_zadanie;

    /// <summary>
    /// Incremented by ugadaika_stolknovenie on each wrong press; when it reaches 2 there, the round
    /// restarts through zanovo.
    /// </summary>
    public int kol_nepravelnih;
    private GameObject Canvas;


    public Text text_uchim_bukvi;
    public Text text_novii_uroven;
    public Text text_novii_uroven_reklama;


    private int diapazon_nachalo;
    private string string_novie_bukvi;

    /// <summary>
    /// The highest playable letter index. Buttons above it are dimmed, and najatie ignores presses
    /// on them.
    /// </summary>
    public int diapazon_kones;

    private AudioSource audio_istochnik;

    public Animator novii_uroven;
    /// <summary>
    /// Set by zanovo so that the next run of okonchanie_audio first plays the try-again clip; the
    /// coroutine clears it once used.
    /// </summary>
    private bool flag_poprobui_eshe_raz;

    // Use this for initialization
    public void Awake()
    {
        Debug.Log(Application.loadedLevelName + "_ugadaika_start_Awake");
        // When the saved value is 111, the first child image of buttons 16 to 28 is hidden.
        if (PlayerPrefs.GetInt("flag_vkl_diapazon") == 111)
        {
            GameObject.Find("16").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("17").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("18").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("19").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("20").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("21").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("22").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("23").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("24").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("25").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("26").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("27").transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("28").transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
    }

    public void Start ()
    {
        // Captures the slot order go3, go5, go2, go1, go6. This must run before postroit_knopki,
        // which moves these same objects.
        x[1] = go3.transform.localPosition.x;
        y[1] = go3.transform.localPosition.y;

        x[2] = go5.transform.localPosition.x;
        y[2] = go5.transform.localPosition.y;

        x[3] = go2.transform.localPosition.x;
        y[3] = go2.transform.localPosition.y;

        x[4] = go1.transform.localPosition.x;
        y[4] = go1.transform.localPosition.y;

        x[5] = go6.transform.localPosition.x;
        y[5] = go6.transform.localPosition.y;

        postroit_knopki();

        // Each toggle is set from its saved dlya_save flag, the same way postroit_knopki sets it.
        if (dlya_save.flag_vikl_obuchalki)
        {
            vkl_vikl_obuchalku.isOn = true;
        }
        else
        {
            vkl_vikl_obuchalku.isOn = false;
        }
        if (dlya_save.flag_vikl_polet)
        {
            vkl_vikl_polet.isOn = true;
        }
        else
        {
            vkl_vikl_polet.isOn = false;
        }
        if (dlya_save.flag_vikl_shariki)
        {
            vkl_vikl_shariki.isOn = true;
        }
        else
        {
            vkl_vikl_shariki.isOn = false;
        }
        if (dlya_save.flag_vikl_pishem)
        {
            vkl_vikl_pishem.isOn = true;
        }
        else
        {
            vkl_vikl_pishem.isOn = false;
        }
        if (dlya_save.flag_vikl_zapominalka)
        {
            vkl_vikl_zapominalka.isOn = true;
        }
        else
        {
            vkl_vikl_zapominalka.isOn = false;
        }

        // The Canvas AudioSource is the single voice output for the whole screen, buttons
        // included, so setting a new clip cuts off the one playing.
        Canvas = GameObject.Find("Canvas");
        audio_istochnik = Canvas.GetComponent<AudioSource>();

        // The level sets the top of the playable range. For example, level 3 gives diapazon_kones
        // 11, so letters 1 to 11 can be asked, not only 8 to 11. diapazon_nachalo is only stored.
        if (dlya_save.Uroven_igri == 1)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ا ب ت",false,false);
            dlya_save.obuchalka_tsifra = 1;
            diapazon_nachalo = 1;
            diapazon_kones = 3;
        }
        if (dlya_save.Uroven_igri == 2)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ث ج ح خ",false,false);
            dlya_save.obuchalka_tsifra = 4;
            diapazon_kones = 7;
            diapazon_nachalo = 4;
        }
        if (dlya_save.Uroven_igri == 3)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("د ذ ر ز",false,false);
            dlya_save.obuchalka_tsifra = 8;
            diapazon_kones = 11;
            diapazon_nachalo = 8;
        }
        if (dlya_save.Uroven_igri == 4)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("س ش ص ض",false,false);
            dlya_save.obuchalka_tsifra = 12;
            diapazon_kones = 15;
            diapazon_nachalo = 12;
        }
        if (dlya_save.Uroven_igri == 5)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ط ظ ع غ",false,false);
            dlya_save.obuchalka_tsifra = 16;
            diapazon_kones = 19;
            diapazon_nachalo = 16;
        }
        if (dlya_save.Uroven_igri == 6)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ف ق ك ل",false,false);
            dlya_save.obuchalka_tsifra = 20;
            diapazon_kones = 23;
            diapazon_nachalo = 20;
        }
       	// Any level above 7 is clamped to 7, which opens all 28 letters.
       	if (dlya_save.Uroven_igri >= 7)
        {
            dlya_save.Uroven_igri = 7;
            text_uchim_bukvi.text = ArabicFixer.Fix("م ن ه و ي",false,false);
            dlya_save.obuchalka_tsifra = 24;
            diapazon_kones = 28;
            diapazon_nachalo = 24;
        }




        // Clears the used marks, but only within the current range.
        for (int i = 1; i <= diapazon_kones; i++)
        {
                proverka_random[i] = 0;
        }



        // Assets are loaded by name from Resources; if an asset is missing, the `as` cast leaves
        // the field null.
        zvuk_naidi = Resources.Load("naidi", typeof(AudioClip)) as AudioClip;
        zvuk_poprobui_eshe_raz = Resources.Load("poprobui", typeof(AudioClip)) as AudioClip;

        // Both arrays are filled for all 28 letters regardless of level, so dimmed buttons still
        // show their sprite.
        for (int i = 1; i <= 28; i++)
        {
            zvuk_tsifri[i] = Resources.Load("zvuki_tsifr_rus/" + i, typeof(AudioClip)) as AudioClip;
            Bukvi[i] = Resources.Load("Bukvi/" + i, typeof(Sprite)) as Sprite;
        }

        for (int i = 1; i <= 28; i++)
        {
            // Buttons are found by the object names "1" to "28". knopka is declared inside the
            // loop, so each listener captures its own button and calls that button's najatie.
            GameObject knopka = GameObject.Find(i.ToString());
            knopka.GetComponent<Image>().sprite = Bukvi[i];
            knopka.GetComponent<Button>().onClick.AddListener(() =>
            {
                knopka.GetComponent<ugadaika_stolknovenie>().najatie();                
            });
        }


        // Playable buttons get full alpha; locked ones get alpha 50 of 255.
        for (int i = 1; i <= diapazon_kones; i++)
        {
            GameObject go = GameObject.Find(i.ToString());
            go.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        for (int i = diapazon_kones + 1; i <= 28; i++)
        {
            GameObject go = GameObject.Find(i.ToString());
            go.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
        }

        // If the warning panel has not been turned off, it is shown and the first task waits for
        // knopka_horoshoVnimanie. Otherwise the first task starts at once.
        if (dlya_save.flag_dlya_otkl_Vnimanie == false)
        {
            GameObject.Find("PanelVnimanie").GetComponent<Animator>().SetBool("Vihod", true); 
        }
        else
        {
            zadanie();
        }
    }

    public void knopka_horoshoVnimanie()
    {
        // With the toggle on, 1 is saved under "otkl_Vnimanie" and the in-memory flag is set, so
        // the panel is skipped from then on.
        if (otkl_Vnimanie.isOn == true)
        {
            PlayerPrefs.SetInt("otkl_Vnimanie", 1);
            dlya_save.flag_dlya_otkl_Vnimanie = true;
        }
        GameObject.Find("PanelVnimanie").GetComponent<Animator>().SetBool("Vihod", false);
        zadanie();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Called after a second wrong answer. It clears the round's progress so every letter in range
    /// is asked again, and flags the try-again clip to play before the new prompt.
    /// </summary>
    public void zanovo()
    {
        flag_poprobui_eshe_raz = true;
        obnulenie();
        zadanie();
    }

    /// <summary>
    /// Picks the letter and stores it where najatie compares against it, then starts the prompt
    /// audio. Presses stay disabled until that coroutine ends.
    /// </summary>
    public void zadanie()
    {        
        vibor_sluchainogo();
        dlya_save.ugadaika_tsifra_zadanie = sluchain;       
        StartCoroutine(okonchanie_audio(sluchain));
    }

    /// <summary>
    /// After a single wrong answer, replays the same letter without picking a new one.
    /// </summary>
    public void povtor_zadaniya()
    {
        StartCoroutine(okonchanie_audio(dlya_save.ugadaika_tsifra_zadanie));
    }

    /// <summary>
    /// Esti is reset before the coroutine starts, because okonchanie_audio skips the spoken prompt
    /// while Esti is true.
    /// </summary>
    public void zakritie_novie_bukvi()
    {
        novii_uroven.SetBool("Esti", false);
        StartCoroutine(okonchanie_audio(dlya_save.ugadaika_tsifra_zadanie));
    }


    /// <summary>
    /// Before drawing a letter, checks whether the round is used up and, if so, advances the level.
    /// The level rises only when the saved flag is 111 or the level is 1 to 4; the single |
    /// evaluates every comparison. For example, level 7 with the flag becomes 8, skips the first
    /// panel block, and is clamped back to 7 with the all-letters message.
    /// </summary>
    public void vibor_sluchainogo()
    {
        if (kol_vibrannih == diapazon_kones)
        {          


            if ((PlayerPrefs.GetInt("flag_vkl_diapazon") == 111)|
               (dlya_save.Uroven_igri == 1)|
               (dlya_save.Uroven_igri == 2)|
               (dlya_save.Uroven_igri == 3)|
                (dlya_save.Uroven_igri == 4)
               )
            {
                dlya_save.Uroven_igri++;
            }

            if (dlya_save.Uroven_igri <= 7)
            {
                opredelit_string_novie_bukvi();
                text_novii_uroven.text = "ТЫ ОТКРЫЛ НОВЫЕ БУКВЫ: " + string_novie_bukvi;
                text_novii_uroven_reklama.text = string.Empty;

                // Without the 111 flag, play is capped at level 4. Raising level 4 to 5 is undone
                // here, and the learned-letters text and hint are shown instead.
                if(PlayerPrefs.GetInt("flag_vkl_diapazon") != 111)
                {
                    if (dlya_save.Uroven_igri > 4)
                    {
                        dlya_save.Uroven_igri = 4;
                        text_novii_uroven.text = "ТЫ ВЫУЧИЛ БУКВЫ: " + ArabicFixer.Fix(" ا ب - ص ض",false,false);
                        text_novii_uroven_reklama.text = "     Открыть остальные буквы, можно в настройках нажав на замочек.";
                    }
                }

                novii_uroven.SetBool("Esti", true);
            }
            if (dlya_save.Uroven_igri >= 8)
            {
                dlya_save.Uroven_igri = 7;
                text_novii_uroven.text = "ТЫ ВЫУЧИЛ ВСЕ БУКВЫ!";
                novii_uroven.SetBool("Esti", true);
            }

            // The level is saved under "Uroven_igri"; the menu dropdown is zero-based, so it gets
            // the level minus 1.
            PlayerPrefs.SetInt("Uroven_igri", dlya_save.Uroven_igri);
            GameObject.Find("Panel_menu").GetComponent<dlya_menu>().myDropdown_uroven.value = dlya_save.Uroven_igri - 1;

            // start_bez_zadaniya recomputes diapazon_kones for the new level first, so the
            // clearing loop that follows covers the new, larger range.
            start_bez_zadaniya();
            for (int i = 1; i <= diapazon_kones; i++)
            {
                proverka_random[i] = 0;
            }

            kol_vibrannih = 0;
            kol_nepravelnih = 0;
        }


        prov_zadanie ++;

        // Redraws until it hits an unmarked index; Random.Range with int arguments excludes the
        // upper bound, giving 1..diapazon_kones. The reset above guarantees kol_vibrannih is below
        // diapazon_kones, so an unmarked index exists and the loop ends. For example, with range 3
        // and letters 1 and 3 used, draws repeat until 2 comes up.
        do
        {
            sluchain = Random.Range(1, diapazon_kones + 1);
        } while (proverka_random[sluchain] == 1);

        proverka_random[sluchain] = 1;

        kol_vibrannih ++;
    }

    /// <summary>
    /// Applies the same level-to-range mapping and button colouring as Start, without picking a
    /// task or playing sound.
    /// </summary>
    public void start_bez_zadaniya()
    {
        if (dlya_save.Uroven_igri == 1)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ا ب ت",false,false);
            dlya_save.obuchalka_tsifra = 1;
            diapazon_nachalo = 1;
            diapazon_kones = 3;
        }
        if (dlya_save.Uroven_igri == 2)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ث ج ح خ",false,false);
            dlya_save.obuchalka_tsifra = 4;
            diapazon_kones = 7;
            diapazon_nachalo = 4;
        }
        if (dlya_save.Uroven_igri == 3)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("د ذ ر ز",false,false);
            dlya_save.obuchalka_tsifra = 8;
            diapazon_kones = 11;
            diapazon_nachalo = 8;
        }
        if (dlya_save.Uroven_igri == 4)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("س ش ص ض",false,false);
            dlya_save.obuchalka_tsifra = 12;
            diapazon_kones = 15;
            diapazon_nachalo = 12;
        }
        if (dlya_save.Uroven_igri == 5)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ط ظ ع غ",false,false);
            dlya_save.obuchalka_tsifra = 16;
            diapazon_kones = 19;
            diapazon_nachalo = 16;
        }
        if (dlya_save.Uroven_igri == 6)
        {
            text_uchim_bukvi.text = ArabicFixer.Fix("ف ق ك ل",false,false);
            dlya_save.obuchalka_tsifra = 20;
            diapazon_kones = 23;
            diapazon_nachalo = 20;
        }
        if (dlya_save.Uroven_igri >= 7)
        {
            dlya_save.Uroven_igri = 7;
            text_uchim_bukvi.text = ArabicFixer.Fix("م ن ه و ي",false,false);
            dlya_save.obuchalka_tsifra = 24;
            diapazon_kones = 28;
            diapazon_nachalo = 24;
        }

        for (int i = 1; i <= diapazon_kones; i++)
        {
            GameObject go = GameObject.Find(i.ToString());
            go.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        for (int i = diapazon_kones+1; i <= 28; i++)
        {
            GameObject go = GameObject.Find(i.ToString());
            go.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
        }
    }

    /// <summary>
    /// Builds the panel text of letters unlocked so far: the first letter, a dash, and the newest
    /// letters of the level.
    /// </summary>
    void opredelit_string_novie_bukvi()
    {
        if (dlya_save.Uroven_igri == 1)
        {
            string_novie_bukvi =ArabicFixer.Fix( "ا ب ت",false,false);
        }
        if (dlya_save.Uroven_igri == 2)
        {
            string_novie_bukvi = ArabicFixer.Fix("ا - ج ح خ",false,false);
        }
        if (dlya_save.Uroven_igri == 3)
        {
            string_novie_bukvi = ArabicFixer.Fix("ا - ذ ر ز",false,false);
        }
        if (dlya_save.Uroven_igri == 4)
        {
            string_novie_bukvi = ArabicFixer.Fix("ا - ش ص ض",false,false);
        }
        if (dlya_save.Uroven_igri == 5)
        {
            string_novie_bukvi = ArabicFixer.Fix("ا - ظ ع غ",false,false);
        }
        if (dlya_save.Uroven_igri == 6)
        {
            string_novie_bukvi = ArabicFixer.Fix("ا - ق ك ل",false,false);
        }
        if (dlya_save.Uroven_igri == 7)
        {
            string_novie_bukvi = ArabicFixer.Fix("ا - ه و ي",false,false);
        }
    }


    /// <summary>
    /// Clears the marks and both counters within the current range; the level is left unchanged.
    /// </summary>
    public void obnulenie()
    {
        for (int i = 1; i <= diapazon_kones; i++)
        {
            proverka_random[i] = 0;
        }
        kol_vibrannih = 0;
        kol_nepravelnih = 0;
    }

    /// <summary>
    /// Plays up to three clips in sequence on the shared source. audio_istochnik is that same
    /// source, so each wait lasts as long as the clip just started. While the Esti panel is up, the
    /// prompt is skipped but presses are still re-enabled.
    /// </summary>
    IEnumerator okonchanie_audio(int s)
    {
        if (flag_poprobui_eshe_raz)
        {
            flag_poprobui_eshe_raz = false;
            Canvas.GetComponent<AudioSource>().clip = zvuk_poprobui_eshe_raz;
            Canvas.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(audio_istochnik.clip.length);
        }

        if (novii_uroven.GetBool("Esti") == false)
        {
            Canvas.GetComponent<AudioSource>().clip = zvuk_naidi;
            Canvas.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(audio_istochnik.clip.length);
            Canvas.GetComponent<AudioSource>().clip = zvuk_tsifri[s];
            Canvas.GetComponent<AudioSource>().Play();
        }
        // Presses are re-enabled only here, so najatie ignores presses made during the prompt.
        dlya_save.flag_najatie = true;
    }

    /// <summary>
    /// Visible buttons take consecutive slots in the fixed order go1, go2, go3, go5, go6. For
    /// example, if the polet flag is set, go1 is hidden and go2 takes slot 1, go3's original
    /// position. This relies on x and y having been filled in Start.
    /// </summary>
    public void postroit_knopki()
    {
        int temp = 1;
        if (dlya_save.flag_vikl_polet == true)
        {
            go1.SetActive(false);
            vkl_vikl_polet.isOn = true;
        }
        else
        {
            go1.SetActive(true);
            go1.transform.localPosition = new Vector3(x[temp], y[temp], 1f);
            temp++;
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
            go2.transform.localPosition = new Vector3(x[temp], y[temp], 1f);
            temp++;
            vkl_vikl_shariki.isOn = false;
        }
        if (dlya_save.flag_vikl_obuchalki == true)
        {
            go3.SetActive(false);
            vkl_vikl_obuchalku.isOn = true;
        }
        else
        {
            go3.SetActive(true);
            go3.transform.localPosition = new Vector3(x[temp], y[temp], 1f);
            temp++;
            vkl_vikl_obuchalku.isOn = false;
        }
        if (dlya_save.flag_vikl_zapominalka == true)
        {
            go5.SetActive(false);
            vkl_vikl_zapominalka.isOn = true;
        }
        else
        {
            go5.SetActive(true);
            go5.transform.localPosition = new Vector3(x[temp], y[temp], 1f);
            temp++;
            vkl_vikl_zapominalka.isOn = false;
        }
        if (dlya_save.flag_vikl_pishem == true)
        {
            go6.SetActive(false);
            vkl_vikl_pishem.isOn = true;
        }
        else
        {
            go6.SetActive(true);
            go6.transform.localPosition = new Vector3(x[temp], y[temp], 1f);
            temp++;
            vkl_vikl_pishem.isOn = false;
        }
    }
}
