using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stolknovenie : MonoBehaviour
{
    public ParticleSystem salut;
    public int proverka_kol_vibor_tsifri;
    private int sluchainii_molodes;
    public int sluchain;
    private AudioClip[] zvuk_molodes = new AudioClip[10];
    private AudioClip zvuk_chik = new AudioClip();
    private GameObject Canvas;
    private GameObject tsifra_zadanie_x;

    // Use this for initialization
    void Start()
    {
        zvuk_molodes[0] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes0", typeof(AudioClip));
        zvuk_molodes[1] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes1", typeof(AudioClip));
        zvuk_molodes[2] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes2", typeof(AudioClip));
        zvuk_molodes[3] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes3", typeof(AudioClip));
        zvuk_molodes[4] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes4", typeof(AudioClip));
        zvuk_molodes[5] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes5", typeof(AudioClip));
        zvuk_molodes[6] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes6", typeof(AudioClip));
        zvuk_molodes[7] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes7", typeof(AudioClip));
        zvuk_molodes[8] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes8", typeof(AudioClip));
        zvuk_molodes[9] = (AudioClip)Resources.Load("molodes" + dlya_save.yazik + "/molodes9", typeof(AudioClip));
        dlya_save.zvuk_molodes = (AudioClip)Resources.Load("zvuki/molodes", typeof(AudioClip));
        zvuk_chik = (AudioClip)Resources.Load("chik", typeof(AudioClip));
        Canvas = GameObject.Find("Canvas");
        tsifra_zadanie_x = GameObject.Find("x");
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D myTrigger)
    {

        if (myTrigger.gameObject.name == dlya_save.tsifra_zadanie.ToString() && dlya_save.vibor_tsifri[dlya_save.tsifra_zadanie] != 111)
        {
            myTrigger.gameObject.GetComponent<Image>().sprite = Canvas.GetComponent<zapominalka>().bukvi[dlya_save.vibor_tsifri[dlya_save.tsifra_zadanie]];
            myTrigger.gameObject.GetComponent<Image>().color = Canvas.GetComponent<zapominalka>().tsvet_dlya_bukvi[dlya_save.vibor_tsifri[dlya_save.tsifra_zadanie]];
            Canvas.GetComponent<zapominalka>().hit =Physics2D.Raycast(new Vector3(3110,3110,0), Vector2.zero);
            Canvas.GetComponent<AudioSource>().volume = 1;
            Canvas.GetComponent<AudioSource>().PlayOneShot(zvuk_chik);
            dlya_save.vibor_tsifri[dlya_save.tsifra_zadanie] = 111;
            proverka_kol_vibor_tsifri = proverka_kol_vibor_tsifri + 1;
            if (dlya_save.vkluchatel_vibratora==false)
            {
                #if UNITY_ANDROID
                   Handheld.Vibrate();
                #endif
            }
            if (proverka_kol_vibor_tsifri == 3)
            {
                proverka_kol_vibor_tsifri = 0;
                sluchainii_molodes = UnityEngine.Random.Range(0, 10);
                Canvas.GetComponent<AudioSource>().clip = zvuk_molodes[sluchainii_molodes];
                Canvas.GetComponent<AudioSource>().Play();
                ParticleSystem salut1 = Instantiate(salut, new Vector3(0, 0, -50), transform.rotation); salut1.transform.SetParent(this.transform, false);
                StartCoroutine(Pauza());
                tsifra_zadanie_x.GetComponent<Image>().enabled = false;
                tsifra_zadanie_x.GetComponent<RectTransform>().position = dlya_save.poziciya_zadaniya;
            }

            else
            {
                do
                {
                    sluchain = UnityEngine.Random.Range(1, 4);
                } while (dlya_save.vibor_tsifri[sluchain] == 111);
                dlya_save.tsifra_zadanie = sluchain;
                tsifra_zadanie_x.GetComponent<RectTransform>().position = dlya_save.poziciya_zadaniya;
                tsifra_zadanie_x.GetComponent<Image>().sprite = Canvas.GetComponent<zapominalka>().bukvi[dlya_save.vibor_tsifri[sluchain]];
                myTrigger.gameObject.GetComponent<Image>().color = Canvas.GetComponent<zapominalka>().tsvet_dlya_bukvi[int.Parse(myTrigger.gameObject.GetComponent<Image>().sprite.name)];
                Canvas.GetComponent<zapominalka>().funksiya_dlya_okonchaniya_audio(dlya_save.vibor_tsifri[sluchain]);
            }
           
           
        }


        
    }
    IEnumerator Pauza()
    {
        yield return new WaitForSeconds(Canvas.GetComponent<AudioSource>().clip.length);
        tsifra_zadanie_x.GetComponent<Image>().enabled = true;
        Canvas.GetComponent<zapominalka>().novoezadanie();
        
        
    }
}
