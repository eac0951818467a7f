/*
 * Handles a tap on a flying object by comparing its first child's sprite name with
 * dlya_save.shariki_tsifra_zadanie. A match plays one of ten praise clips on the Canvas
 * AudioSource, attaches a vzriv effect and sets the perevorot flag; a mismatch plays the nea clip
 * quietly, may vibrate and sets tryaska. Start must run first, since it finds the Canvas and loads
 * the clips. Leaving the granisa_verh trigger destroys the object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class polet_unichtojenie : MonoBehaviour
{
    private GameObject Camera;
    public ParticleSystem vzriv;
    private static int kol_sharikov_statik;
    public GameObject[] clon_sharika = new GameObject[kol_sharikov_statik + 1];
    private GameObject Canvas;
    private AudioClip[] zvuk_molodes = new AudioClip[10];
    private AudioClip zvuk_nea = new AudioClip();
    private int sluchainii_molodes;

    // Use this for initialization
    void Start()
    {
        

        Canvas = GameObject.Find("Canvas");


        // The folder path joins molodes with dlya_save.yazik, so each language value needs its own
        // folder holding molodes0 to molodes9 and nea; a missing clip leaves a null entry.
        zvuk_molodes[0] = Resources.Load("molodes"+dlya_save.yazik+"/molodes0", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[1] = Resources.Load("molodes" + dlya_save.yazik + "/molodes1", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[2] = Resources.Load("molodes" + dlya_save.yazik + "/molodes2", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[3] = Resources.Load("molodes" + dlya_save.yazik + "/molodes3", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[4] = Resources.Load("molodes" + dlya_save.yazik + "/molodes4", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[5] = Resources.Load("molodes" + dlya_save.yazik + "/molodes5", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[6] = Resources.Load("molodes" + dlya_save.yazik + "/molodes6", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[7] = Resources.Load("molodes" + dlya_save.yazik + "/molodes7", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[8] = Resources.Load("molodes" + dlya_save.yazik + "/molodes8", typeof(AudioClip)) as AudioClip;
        zvuk_molodes[9] = Resources.Load("molodes" + dlya_save.yazik + "/molodes9", typeof(AudioClip)) as AudioClip;
        zvuk_nea = Resources.Load("molodes" + dlya_save.yazik + "/nea", typeof(AudioClip)) as AudioClip;

    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void OnTriggerExit2D(Collider2D myTrigger)
    {
      
      
        if (myTrigger.gameObject.name == "granisa_verh")
        {


            Destroy(gameObject);


        }

    }
    public void najatie()
    {

        // The sprite name must be a plain integer such as 7; any other name makes int.Parse throw.
        if (int.Parse(transform.GetChild(0).GetComponent<Image>().sprite.name) == dlya_save.shariki_tsifra_zadanie)
        {

            Debug.Log("polet_unichtojenie");
            // Range with int bounds excludes the maximum, so the index runs 0 to 9, matching the
            // ten loaded clips.
            sluchainii_molodes = UnityEngine.Random.Range(0, 10);
            Canvas.GetComponent<AudioSource>().clip = zvuk_molodes[sluchainii_molodes];
            Canvas.GetComponent<AudioSource>().volume = 1f;
            Canvas.GetComponent<AudioSource>().Play();

            ParticleSystem czvezda;

            czvezda = Instantiate(vzriv, new Vector3(0, 0, -50f), transform.rotation);
            // Passing false keeps the local position, so the effect sits at (0, 0, -50) relative
            // to this object.
            czvezda.transform.SetParent(transform, false);

            GetComponent<Animator>().SetBool("perevorot", true);
         
        }
        else
        {
            Canvas.GetComponent<AudioSource>().clip =zvuk_nea;
            Canvas.GetComponent<AudioSource>().volume = 0.3f;
            Canvas.GetComponent<AudioSource>().Play();

            // Vibration happens only when this flag is false.
            if (dlya_save.vkluchatel_vibratora == false)
            {
                Handheld.Vibrate();
            }

            gameObject.GetComponent<Animator>().SetBool("tryaska", true);

        }
    }

}
