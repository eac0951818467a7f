/*
 * Ends the object's flip or shake animation: sbros clears the perevorot flag, adds one to
 * dlya_save.schet_lopnutih, spawns the vzriv particles at the object's spot and destroys it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

    public class polet_dlya_animatii : MonoBehaviour {

        public ParticleSystem vzriv; 
        private UnityEngine.Object Camera;
        // Use this for initialization
        void Start () {
		
	}
	
	    // Update is called once per frame
	    void Update () {


	    }

    void sbros()
    {
        gameObject.GetComponent<Animator>().SetBool("perevorot", false);
        dlya_save.schet_lopnutih++;
        // Z is forced to 0 so the effect sits on the 2D plane whatever the object's depth.
        Camera = Instantiate(vzriv, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0f), transform.rotation);
        Destroy(gameObject);

    }

    void sbros_tryaski()
    {
        GetComponent<Animator>().SetBool("tryaska", false);
    }
}
