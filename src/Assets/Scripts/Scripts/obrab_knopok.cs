/*
 * Handles main-screen panels: it opens and closes the purchase panel, fills the six scene toggles
 * from dlya_save flags before showing their panel, shows a help panel whose do-not-show-again
 * choice is stored under eto_vajno, and saves the language before quitting. dlya_menu drives its
 * panelZashitaOtDetei animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class obrab_knopok : MonoBehaviour {

	public Toggle vkl_vikl_obuchalku;
	
	
	public Toggle vkl_vikl_shariki;
	
	public Toggle vkl_vikl_polet;
	
	
	
	public Toggle vkl_vikl_zapominalka;
	
	public Toggle vkl_vikl_ugadaika;
	
	public Toggle vkl_vikl_pishem;
	
	
	/// <summary>
	/// Found by name in Start; spravka hides it once eto_vajno is saved as 1.
	/// </summary>
	GameObject Toggle;



	public Animator menu;

	public Animator panelZashitaOtDetei;


	public Animator panel_pokupki;

	public Animator spravka_anim;
	public Animator otkluch_knopok_anim;


	public Animator panel_otkluch_knopok;

	public Toggle otkl_eto_vajno;



	// Use this for initialization
	void Start () {
	
		
		Toggle=GameObject.Find("Toggle");
		
	}
	





	public void otkrit_pokupki()
	{
		
		panel_pokupki.SetBool("vihod_panel",true);
	}
	
	public void zakrit_pokupki()
	{
		
		panel_pokupki.SetBool("vihod_panel",false);
	}
	

	/// <summary>
	/// Each toggle is set from its flag before the panel animates in, so it opens showing the
	/// stored state.
	/// </summary>
	public void otkluch_knopok()
	{	
		if(dlya_save.flag_vikl_obuchalki)
		{
			vkl_vikl_obuchalku.isOn=true;
			
			
		}
		
		else
			
		{
			
			vkl_vikl_obuchalku.isOn=false;
		}
	
	
		
		if(dlya_save.flag_vikl_polet)
		{
			vkl_vikl_polet.isOn=true;
			
			
		}
		
		else
			
		{
			
			vkl_vikl_polet.isOn=false;
		}
		
		if(dlya_save.flag_vikl_shariki)
		{
			vkl_vikl_shariki.isOn=true;
			
			
		}
		
		else
			
		{
			
			vkl_vikl_shariki.isOn=false;
		}
		
		
		if(dlya_save.flag_vikl_ugadaika)
		{
			vkl_vikl_ugadaika.isOn=true;
			
			
		}
		
		else
			
		{
			
			vkl_vikl_ugadaika.isOn=false;
		}
		
		
		if(dlya_save.flag_vikl_zapominalka)
		{
			vkl_vikl_zapominalka.isOn=true;
			
			
		}
		
		else
			
		{
			
			vkl_vikl_zapominalka.isOn=false;
		}
		
		
		if(dlya_save.flag_vikl_pishem)
		{
			vkl_vikl_pishem.isOn=true;
			
			
		}
		
		else
			
		{
			
			vkl_vikl_pishem.isOn=false;
			
		}

		panel_otkluch_knopok.SetBool("esti",true);
	}

	public void vihod()
	{

		// Saving yazik before Application.Quit keeps the language for the next launch.
		PlayerPrefs.SetString("yazik",dlya_save.yazik);




		Application.Quit();
	}

	public void spravka()
	{


		if(PlayerPrefs.GetInt("eto_vajno")==1)
		{
			Toggle.SetActive(false);
		}

		spravka_anim.SetBool("Esti",true);
		
	}
	
	public void knopka_horosho()
	{



		// Only a checked box writes eto_vajno; leaving it unchecked does not clear a value saved
		// earlier.
		if(otkl_eto_vajno.isOn)
		{
			
			PlayerPrefs.SetInt("eto_vajno",1);
			
			dlya_save.flag_dlya_eto_vajno=true;
			
		}

		spravka_anim.SetBool("Esti",false);
		
	
	}

}
