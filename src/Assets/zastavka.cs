/*
 * Runs the opening menu screen. On Awake it fills the shared dlya_save settings from PlayerPrefs,
 * seeding missing keys, counting launches, choosing the interface language and hiding the menu
 * objects the player switched off. Update keeps six objects, go1 to go6, circling an ellipse, and
 * a flag ensures only one movement step is pending at a time. Start shows the rating panel once
 * the launch count reaches 50. The three closing handlers either just hide the panel or store a
 * negative count that stops both the counting and the prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class zastavka : MonoBehaviour
{
    private bool flag_dvijenie;
    private float scorost;
    private float ugol;
    private float a;
    private float b;
    private float x;
    private float y;

    public Text zastavka_text;
    public Animator spravka_anim;

    private GameObject Panel_menu;
    private Vector3 Vector1;
    private Vector3 Vector2;
    private Vector3 Vector3;
    private Vector3 Vector4;
    private Vector3 Vector5;

    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go4;
    public GameObject go5;
    public GameObject go6;
    public Animator Panel_osenki;

    private void Awake()
    {
        if (!PlayerPrefs.HasKey("Versiya"))
        {
            PlayerPrefs.SetInt("Versiya", 111);
        }

        if (!PlayerPrefs.HasKey("kolich_zapuskov"))
        {
            PlayerPrefs.SetInt("kolich_zapuskov", 0);
        }

        if (!PlayerPrefs.HasKey("flag_vkl_diapazon"))
        {
            PlayerPrefs.SetInt("flag_vkl_diapazon", 0);
        }

        // The level is capped at 4 unless flag_vkl_diapazon holds exactly 111, and the cap is
        // written back to PlayerPrefs as well.
        if (!PlayerPrefs.GetInt("flag_vkl_diapazon").Equals(111) && dlya_save.Uroven_igri > 4)
        {
            dlya_save.Uroven_igri = 4;
            PlayerPrefs.SetInt("Uroven_igri", 4);
        }

        // A negative count is the stop marker set by the rating panel's closing handlers, so
        // counting goes on only while the count is zero or more.
        if (PlayerPrefs.GetInt("kolich_zapuskov") >= 0)
        {
            PlayerPrefs.SetInt("kolich_zapuskov",PlayerPrefs.GetInt("kolich_zapuskov")+1);
        }
        Panel_menu = GameObject.Find("Panel_menu");

        Debug.Log(Application.loadedLevelName + "_Awake");

        // Each flag is true only for a stored 1; a missing key reads as 0 and so leaves the
        // matching menu item visible.
        if (PlayerPrefs.GetInt("flag_vikl_obuchalki") == 1) { dlya_save.flag_vikl_obuchalki = true; } else { dlya_save.flag_vikl_obuchalki = false; }
        if (PlayerPrefs.GetInt("flag_vikl_polet") == 1) { dlya_save.flag_vikl_polet = true; } else { dlya_save.flag_vikl_polet = false; }
        if (PlayerPrefs.GetInt("flag_vikl_shariki") == 1) { dlya_save.flag_vikl_shariki = true; } else { dlya_save.flag_vikl_shariki = false; }
        if (PlayerPrefs.GetInt("flag_vikl_ugadaika") == 1) { dlya_save.flag_vikl_ugadaika = true; } else { dlya_save.flag_vikl_ugadaika = false; }
        if (PlayerPrefs.GetInt("flag_vikl_zapominalka") == 1) { dlya_save.flag_vikl_zapominalka = true; } else { dlya_save.flag_vikl_zapominalka = false; }
        if (PlayerPrefs.GetInt("flag_vikl_pishem") == 1) { dlya_save.flag_vikl_pishem = true; } else { dlya_save.flag_vikl_pishem = false; }

        if (dlya_save.flag_vikl_obuchalki) { go3.SetActive(false); }
        if (dlya_save.flag_vikl_polet) { go1.SetActive(false); }
        if (dlya_save.flag_vikl_shariki) { go2.SetActive(false); }
        if (dlya_save.flag_vikl_ugadaika) { go4.SetActive(false); }
        if (dlya_save.flag_vikl_zapominalka) { go5.SetActive(false); }
        if (dlya_save.flag_vikl_pishem) { go6.SetActive(false); }

        // Only these three codes are copied; any other stored value leaves dlya_save.yazik as it
        // was.
        if (PlayerPrefs.GetString("yazik") == "_eng") { dlya_save.yazik = "_eng"; }
        if (PlayerPrefs.GetString("yazik") == "_rus") { dlya_save.yazik = "_rus"; }
        if (PlayerPrefs.GetString("yazik") == "_arab") { dlya_save.yazik = "_arab"; }

        dlya_save.Uroven_igri = PlayerPrefs.GetInt("Uroven_igri");
        // A missing Uroven_igri key reads as 0, so the level starts at 1.
        if (PlayerPrefs.GetInt("Uroven_igri") == 0)
        {
            dlya_save.Uroven_igri = 1;
            PlayerPrefs.SetInt("Uroven_igri", 1);
        }

        // With no language chosen, English is the default and the system language can switch it to
        // Russian or Arabic; the choice is saved below, so later launches take the else branch.
        if (dlya_save.yazik == string.Empty)
        {
            dlya_save.yazik = "_eng";
            zastavka_text.text = "Learn the letters with us";
            if (Application.systemLanguage == SystemLanguage.Russian) { dlya_save.yazik = "_rus"; zastavka_text.text = "Учим буквы вместе"; }
            if (Application.systemLanguage == SystemLanguage.Arabic)
            { dlya_save.yazik = "_arab"; zastavka_text.text = ArabicFixer.Fix("نتعلم الحروف معا"); }
            if (Application.systemLanguage == SystemLanguage.English) { dlya_save.yazik = "_eng"; }
        }
        else
        {
            if (dlya_save.yazik == "_eng") { zastavka_text.text = "Learn the letters with us"; }
            if (dlya_save.yazik == "_rus") { zastavka_text.text = "Учим буквы вместе"; }
            if (dlya_save.yazik == "_arab") { zastavka_text.text = ArabicFixer.Fix("نتعلم الحروف معا"); }
        }
        PlayerPrefs.SetString("yazik", dlya_save.yazik);

        flag_dvijenie = true;

        if (PlayerPrefs.GetInt("otkl_Vnimanie") == 1)
        {
            dlya_save.flag_dlya_otkl_Vnimanie = true;
        }
        // Unless eto_vajno is set to 1, the help animator gets Esti set to true.
        if (PlayerPrefs.GetInt("eto_vajno") == 1)
        {
            dlya_save.flag_dlya_eto_vajno = true;
        }
        else { spravka_anim.SetBool("Esti", true); }
    }

    private void Start()
    {
        // From the 50th counted launch on, the rating panel opens at every start until a closing
        // handler makes the count negative.
        if(PlayerPrefs.GetInt("kolich_zapuskov") >= 0 && PlayerPrefs.GetInt("kolich_zapuskov") >= 50)
        {
            Panel_osenki.SetBool("vihod", true);
        }
    }

    void Update()
    {
        // dvijenie clears the flag before its wait, so a new coroutine starts only after the
        // previous one has waited 0.01 s.
        if (flag_dvijenie)
        {
            StartCoroutine(dvijenie());
        }
    }

    IEnumerator dvijenie()
    {
        flag_dvijenie = false;
        izmenit();
        yield return new WaitForSeconds(.01f);
        flag_dvijenie = true;
    }

    void izmenit()
    {
        scorost += .003f;
        // 1.047 is about a sixth of a turn (60 degrees), so the six objects sit evenly around an
        // ellipse with half-axes 650 and 350 in local units; at scorost 0, go1 is at (650, 0) and
        // go2 is near (325, 303).
        ugol = 1.047f;

        go1.transform.localPosition = new Vector3(Mathf.Cos(scorost) * 650, Mathf.Sin(scorost) * 350, 1);
        go2.transform.localPosition = new Vector3(Mathf.Cos(scorost + ugol) * 650, Mathf.Sin(scorost + ugol) * 350, 1);
        go3.transform.localPosition = new Vector3(Mathf.Cos(scorost + ugol * 2) * 650, Mathf.Sin(scorost + ugol * 2) * 350, 1);
        go4.transform.localPosition = new Vector3(Mathf.Cos(scorost + ugol * 3) * 650, Mathf.Sin(scorost + ugol * 3) * 350, 1);
        go5.transform.localPosition = new Vector3(Mathf.Cos(scorost + ugol * 4) * 650, Mathf.Sin(scorost + ugol * 4) * 350, 1);
        go6.transform.localPosition = new Vector3(Mathf.Cos(scorost + ugol * 5) * 650, Mathf.Sin(scorost + ugol * 5) * 350, 1);

        // Subtracting 6.28 moves the angle back by nearly a full turn, so 1.002 becomes -5.278;
        // the positions stay almost the same while scorost stays small.
        if (scorost >= 1) { scorost -= 3.14f * 2; }
    }

    public void otkl_obuchalku()
    {
        // Makes go3's visibility match the current flag_vikl_obuchalki value.
        if (!dlya_save.flag_vikl_obuchalki) { go3.SetActive(true); }
        else { go3.SetActive(false); }
    }

    public void zakrit_panel_otsenki()
    {
        // Only hides the panel; the count is untouched, so the panel shows again at the next
        // launch.
        Panel_osenki.SetBool("vihod", false);
    }

    public void zakrit_nikogda_panel_otsenki()
    {
        // -11 is negative, so Awake stops counting and Start never reopens the panel.
        PlayerPrefs.SetInt("kolich_zapuskov", -11);
        Panel_osenki.SetBool("vihod", false);
    }
    public void zakrit_horosho_panel_otsenki()
    {
        Panel_osenki.SetBool("vihod", false);
        // Like the never option, the negative -22 ends the prompt, and then the store page is
        // opened.
        PlayerPrefs.SetInt("kolich_zapuskov", -22);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.lettersapp");
    }
}
