/*
 * Handles a press on one letter button. The button's sprite name is parsed as the letter index and
 * compared with dlya_save.ugadaika_tsifra_zadanie. A correct press plays a random praise clip,
 * flips the button, spawns a particle burst, and then asks ugadaika_start for the next task. A
 * wrong press counts the error, plays a quiet sound, shakes the button and may vibrate, then
 * either repeats the task or restarts the round. dlya_save.flag_najatie blocks further presses
 * until the audio is done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ugadaika_stolknovenie : MonoBehaviour {


    public ParticleSystem vzriv;

    private GameObject Canvas;
    public RaycastHit2D hit;


    /// <summary>
    /// Ten praise clips, loaded from a folder chosen by dlya_save.yazik.
    /// </summary>
    public AudioClip[] zvuk_molodes = new AudioClip[10];
    private int sluchainii_molodes;
    private AudioClip zvuk_nea = new AudioClip();   
    


	// Use this for initialization
	void Start () 
    {
        Canvas = GameObject.Find("Canvas");
        // Every button's Start sets this shared press flag to true.
        dlya_save.flag_najatie = true;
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
        zvuk_nea = Resources.Load("molodes" + dlya_save.yazik + "/nea", typeof(AudioClip)) as AudioClip;
    }

    public void najatie()
    {
        if (dlya_save.flag_najatie == true)
        {
            // The sprite name must be an integer string, or int.Parse throws. Presses on letters
            // above diapazon_kones are logged and ignored, and the flag is left untouched.
            if (int.Parse(gameObject.GetComponent<Image>().sprite.name)<=GameObject.Find("Canvas").GetComponent<ugadaika_start>().diapazon_kones)
            {
                // Cleared before any feedback, so other presses are ignored until okonchanie_audio
                // in ugadaika_start sets the flag again.
                dlya_save.flag_najatie = false;

                if (int.Parse(gameObject.GetComponent<Image>().sprite.name) == dlya_save.ugadaika_tsifra_zadanie)
                {
                    // The int overload excludes the upper bound, so this returns 0 to 9, matching
                    // the ten clips.
                    sluchainii_molodes = Random.Range(0, 10);  
                    Canvas.GetComponent<AudioSource>().clip = zvuk_molodes[sluchainii_molodes];
                    Canvas.GetComponent<AudioSource>().volume = 1f;
                    Canvas.GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animator>().SetBool("perevorot", true);
                    ParticleSystem vzriv_proizvodnaya = Instantiate(vzriv,
                        new Vector3(0, 0, 0f),
                        transform.rotation) as ParticleSystem;
                    // Because worldPositionStays is false, the zero vector becomes the local
                    // position and the burst sits at the button's own origin.
                    vzriv_proizvodnaya.transform.SetParent(transform, false);
                    StartCoroutine(Pauza());
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<ugadaika_start>().kol_nepravelnih ++;
                    Canvas.GetComponent<AudioSource>().clip = zvuk_nea;
                    // The wrong-answer sound plays at 0.2 volume; Pauza2 restores full volume
                    // after it ends.
                    Canvas.GetComponent<AudioSource>().volume = 0.2f;
                    Canvas.GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animator>().SetBool("tryaska", true);                    
                    // Vibrates only when vkluchatel_vibratora is false.
                    if (dlya_save.vkluchatel_vibratora == false)
                    {
                        Handheld.Vibrate();
                    }
                    StartCoroutine(Pauza2());
                }
            }
            else
            {
                Debug.Log("da menshe");
            }
        }
    }

    IEnumerator Pauza()
    {
        // Waits for the clip now on the shared source, which is the praise clip started in
        // najatie.
        yield return new WaitForSeconds(Canvas.GetComponent<AudioSource>().clip.length);
        GameObject.Find("Canvas").GetComponent<ugadaika_start>().zadanie();
    }
    IEnumerator Pauza2()
    {
        yield return new WaitForSeconds(Canvas.GetComponent<AudioSource>().clip.length);
        Canvas.GetComponent<AudioSource>().volume = 1;
        // Exactly the second wrong answer restarts the round; zanovo then resets the counter
        // through obnulenie.
        if(GameObject.Find("Canvas").GetComponent<ugadaika_start>().kol_nepravelnih==2)
        {
            GameObject.Find("Canvas").GetComponent<ugadaika_start>().zanovo();
        }
        else
        {
            GameObject.Find("Canvas").GetComponent<ugadaika_start>().povtor_zadaniya();
        }
    }
}
