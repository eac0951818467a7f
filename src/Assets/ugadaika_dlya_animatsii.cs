using UnityEngine;
using UnityEngine.UI;

public class ugadaika_dlya_animatsii : MonoBehaviour {

    public ParticleSystem vzriv;

    // Use this for initialization
    void Start () 
    {
        
    }
	
	// Update is called once per frame
	void Update () 
    {

    }

    /// <summary>
    /// Clears the flag that a correct press sets, so the flip can play again.
    /// </summary>
    private void sbros()
    {
        GetComponent<Animator>().SetBool("perevorot", false);
    }
    private void sbros_tryaski()
    {
        GetComponent<Animator>().SetBool("tryaska", false);
    }
}
