using UnityEngine;

/// <summary>
/// Ends a balloon's pop: resets the animator flag, spawns the burst at z 0, raises the save flag,
/// then removes the balloon.
/// </summary>
public class shariki_dlya_animatsii : MonoBehaviour {

	public ParticleSystem vzriv;

	void sbros()
	{
		GetComponent<Animator>().SetBool("vzriv_sharika", false);
		Instantiate(vzriv, new Vector3(transform.position.x, transform.position.y, 0f), transform.rotation);
		dlya_save.flag_dlya_kol_lopnuvshih = true;
		// Seven matches the number of target-letter balloons that novoe_zadanie leaves on the
		// field, so reaching it starts the round-clearing sequence.
		if (dlya_save.kol_lopnuvshih == 7)
		{
			GameObject.Find("Groop_Sharik").GetComponent<shariki_start>().unichtoj_vse_shariki();
		}
		Destroy(gameObject);
	}

	void sbros_tryaski()
	{
		GetComponent<Animator>().SetBool("tryaska", false);
	}
}
