/*
 * Switches scenes and sets the interface language. The start_* methods load a scene by name; each
 * *_england, *_arabic and *_russkii method stores a suffix in dlya_save.yazik and in PlayerPrefs
 * under yazik, then loads its scene. The zastavka variants load nothing: they close the language
 * animator and relabel the title text instead. dlya_menu calls the *_russkii ones to reload the
 * current scene after a settings change.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class knopki : MonoBehaviour {

	public Animator yaziki;
	public Text zastavka_text;

	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	/// <summary>
	/// Names passed to Application.LoadLevel must match scenes in the build settings or the load
	/// fails.
	/// </summary>
	public void start_zapominalka()
	{
		
		Application.LoadLevel("zapominalka");
		
		
	}
	
	public void start_shariki()
	{
		
		Application.LoadLevel("shariki");
		
		
	}

	public void start_polet()
	{
		
		Application.LoadLevel("polet");
		
		
	}

	public void start_obuchalka()
	{
		
		Application.LoadLevel("obuchalka");
		
		
	}

	public void start_ugadaika()
	{
		
		Application.LoadLevel("ugadaika");
		
		
	}

	public void start_pishem()
	{
		
		Application.LoadLevel("pishem");
		
		
	}


	/// <summary>
	/// The title screen stays loaded, so the choice shows only through the text set here and the
	/// stored suffix.
	/// </summary>
	public void zastavka_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);


		yaziki.SetBool("yaziki",false);

		zastavka_text.text="Learn the numbers with us";
		
	}

	public void zastavka_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		yaziki.SetBool("yaziki",false);
		
		// ArabicFixer from ArabicSupport reshapes the string so a Unity Text draws the Arabic
		// letters joined and in right-to-left order.
		zastavka_text.text=ArabicFixer.Fix("نتعلم الأرقام معا");
	}

	/// <summary>
	/// Also called by dlya_menu.zakrit_menu on the title screen, where it takes the place of a
	/// reload.
	/// </summary>
	public void zastavka_russkii()
	{
		
		dlya_save.yazik="_rus";

		PlayerPrefs.SetString("yazik",dlya_save.yazik);

		yaziki.SetBool("yaziki",false);

		zastavka_text.text="Учим буквы вместе";
	}




	/// <summary>
	/// The suffix is saved before LoadLevel so the newly loaded scene finds it in dlya_save and
	/// PlayerPrefs.
	/// </summary>
	public void zapominalka_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		
		Application.LoadLevel("zapominalka");
		
		
		
		
	}
	
	public void zapominalka_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		Application.LoadLevel("zapominalka");
		
		
		
		
	}
	
	public void zapominalka_russkii()
	{
		
		dlya_save.yazik="_rus";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		Application.LoadLevel("zapominalka");
		
		
		
		
	}



	public void obuchalka_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		
		Application.LoadLevel("obuchalka");
		
		
		
		
	}
	
	public void obuchalka_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		Application.LoadLevel("obuchalka");
		
		
		
		
	}
	
	public void obuchalka_russkii()
	{
		
		dlya_save.yazik="_rus";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		Application.LoadLevel("obuchalka");
		
		
		
		
	}



	public void shariki_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		
		Application.LoadLevel("shariki");
		
		
		
		
	}
	
	public void shariki_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		Application.LoadLevel("shariki");
		
		
		
		
	}
	
	public void shariki_russkii()
	{
		
		dlya_save.yazik="_rus";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		Application.LoadLevel("shariki");
		
		
		
		
	}



	public void polet_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		
		Application.LoadLevel("polet");
		
		
		
		
	}
	
	public void polet_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		Application.LoadLevel("polet");
		
		
		
		
	}
	
	public void polet_russkii()
	{
		
		dlya_save.yazik="_rus";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		Application.LoadLevel("polet");
		
		
		
		
	}




	public void ugadaika_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		
		Application.LoadLevel("ugadaika");
		
		
		
		
	}
	
	public void ugadaika_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		Application.LoadLevel("ugadaika");
		
		
		
		
	}
	
	public void ugadaika_russkii()
	{
		
		dlya_save.yazik="_rus";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		Application.LoadLevel("ugadaika");
		
		
		
		
	}




	public void pishem_england()
	{
		
		dlya_save.yazik="_eng";
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		
		Application.LoadLevel("pishem");
		
		
		
		
	}
	
	public void pishem_arabic()
	{
		
		dlya_save.yazik="_arab";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		
		Application.LoadLevel("pishem");
		
		
		
		
	}
	
	/// <summary>
	/// Each scene's three setters differ only in suffix; all of them end by loading the same scene.
	/// </summary>
	public void pishem_russkii()
	{
		
		dlya_save.yazik="_rus";
		
		
		PlayerPrefs.SetString("yazik",dlya_save.yazik);
		
		Application.LoadLevel("pishem");
		
		
		
		
	}
}
