/*
 * Applies the settings panel, where each of six toggles, when on, marks one game as switched off.
 * Each choice is written both to a static flag on dlya_save and to PlayerPrefs as 1 or 0. The
 * scene that is currently loaded is then refreshed so its buttons match: the scene named zastavka
 * is handled here, and the other scenes through the postroit_knopki method of their own component.
 * Last, the panel's Animator gets its bool esti set to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class vkl_vikl_knopki : MonoBehaviour
{

    public Toggle vkl_vikl_obuchalku;
    public Toggle vkl_vikl_shariki;
    public Toggle vkl_vikl_polet;
    public Toggle vkl_vikl_pishem;
    public Toggle vkl_vikl_zapominalka;
    public Toggle vkl_vikl_ugadaika;
    /// <summary>
    /// Animator of the settings panel; primenit_izmeneniya_knopok clears its esti bool as its final
    /// step.
    /// </summary>
    public Animator panel_otklusheniya;
    /// <summary>
    /// Game buttons used only in the scene named zastavka: go1 follows the polet flag, go2 shariki,
    /// go3 obuchalki, go4 ugadaika, go5 zapominalka and go6 pishem, and each is shown only while
    /// its flag is false.
    /// </summary>
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go4;
    public GameObject go5;
    public GameObject go6;


    // Use this for initialization
    void Start()
    {
     

    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reads every toggle, saves the result, then refreshes the current scene. The flags must be
    /// stored first, because the zastavka block below and zapominalka.postroit_knopki read the
    /// dlya_save flags, not the toggles.
    /// </summary>
    public void primenit_izmeneniya_knopok()
        {           
            // A toggle that is on means the game is switched off: the flag becomes true and 1 is
            // saved, while off gives false and 0.
            if (vkl_vikl_obuchalku.isOn == true)
            {
                dlya_save.flag_vikl_obuchalki = true;   
                PlayerPrefs.SetInt("flag_vikl_obuchalki", 1);
            }
            else
            {
                dlya_save.flag_vikl_obuchalki = false;
                PlayerPrefs.SetInt("flag_vikl_obuchalki", 0);
            }
            if (vkl_vikl_polet.isOn == true)
            {
                dlya_save.flag_vikl_polet = true;
                PlayerPrefs.SetInt("flag_vikl_polet", 1);
            }
            else
            {
                dlya_save.flag_vikl_polet = false;
                PlayerPrefs.SetInt("flag_vikl_polet", 0);
            }
            if (vkl_vikl_shariki.isOn == true)
            {
                 dlya_save.flag_vikl_shariki = true;
                PlayerPrefs.SetInt("flag_vikl_shariki", 1);
            }
            else
            {
                 dlya_save.flag_vikl_shariki = false;
                PlayerPrefs.SetInt("flag_vikl_shariki", 0);
            }
            if (vkl_vikl_ugadaika.isOn == true)
                    {
                        dlya_save.flag_vikl_ugadaika = true;
                        PlayerPrefs.SetInt("flag_vikl_ugadaika", 1);
                    }
                    else
                    {
                        dlya_save.flag_vikl_ugadaika = false;
                        PlayerPrefs.SetInt("flag_vikl_ugadaika", 0);
                    }
            if (vkl_vikl_zapominalka.isOn == true)

                {
                    dlya_save.flag_vikl_zapominalka = true;
                    PlayerPrefs.SetInt("flag_vikl_zapominalka", 1);
                }
                else
                {
                    dlya_save.flag_vikl_zapominalka = false;
                    PlayerPrefs.SetInt("flag_vikl_zapominalka", 0);
                }
            if (vkl_vikl_pishem.isOn == true)
            {
                dlya_save.flag_vikl_pishem = true;
                PlayerPrefs.SetInt("flag_vikl_pishem", 1);
            }
            else
            {
                dlya_save.flag_vikl_pishem = false;
                PlayerPrefs.SetInt("flag_vikl_pishem", 0);
            }
            // The scene is chosen by its name. A name that matches no branch still gets its flags
            // saved and the panel closed.
            if (Application.loadedLevelName=="zastavka")
            {
                    // Each button is active exactly when its flag is false, e.g. flag_vikl_polet
                    // true hides go1.
                    if (dlya_save.flag_vikl_obuchalki==true)
                    {
                        go3.SetActive(false);
                    }
                    else
                    {
                        go3.SetActive(true);
                    }
                    if (dlya_save.flag_vikl_polet == true)
                    {
                        go1.SetActive(false);
                    }
                    else
                    {
                        go1.SetActive(true);
                    }
                    if (dlya_save.flag_vikl_shariki == true)
                    {
                        go2.SetActive(false);
                    }
                    else
                    {
                        go2.SetActive(true);
                    }
                    if (dlya_save.flag_vikl_ugadaika == true)
                    {
                        go4.SetActive(false);
                    }
                    else
                    {
                        go4.SetActive(true);
                    }
                    if (dlya_save.flag_vikl_zapominalka == true)
                    {
                        go5.SetActive(false);
                    }
                    else
                    {
                        go5.SetActive(true);
                    }
                    if (dlya_save.flag_vikl_pishem == true)
                    {
                        go6.SetActive(false);
                    }
                    else
                    {
                        go6.SetActive(true);
                    }
            }
            // Each branch looks up a fixed object by name and calls postroit_knopki on that
            // scene's component, so the object and the component must exist in that scene.
            if (Application.loadedLevelName=="obuchalka")
            {
                GameObject.Find("Tsifra").GetComponent<obuchalka_start>().postroit_knopki();
            }
            if (Application.loadedLevelName == "polet")
            {
                GameObject.Find("Groop_Sharik").GetComponent<start_polet>().postroit_knopki();
            }
            if (Application.loadedLevelName == "pishem")
            {
                GameObject.Find("Pero").GetComponent<pishem>().postroit_knopki();
            }
            if (Application.loadedLevelName == "shariki")
            {
                GameObject.Find("Groop_Sharik").GetComponent<shariki_start>().postroit_knopki();
            }
            if (Application.loadedLevelName == "ugadaika")
            {
                GameObject.Find("Canvas").GetComponent<ugadaika_start>().postroit_knopki();
            }
            if (Application.loadedLevelName == "zapominalka")
            {
                GameObject.Find("Canvas").GetComponent<zapominalka>().postroit_knopki();
            }
        // Runs for every scene, after the refresh.
        panel_otklusheniya.SetBool("esti", false);
        }
}
