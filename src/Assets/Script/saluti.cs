using UnityEngine;

/// <summary>
/// Once no particles remain alive, the object destroys itself.
/// </summary>
public class saluti : MonoBehaviour
{
    private ParticleSystem salut;
    // Use this for initialization
    void Start()
    {
        salut = (ParticleSystem)GetComponent(typeof(ParticleSystem));
    }

    // Update is called once per frame
    void Update()
    {
        if (salut && !salut.IsAlive())
        {
            Destroy(this.gameObject);
        }

    }
}
