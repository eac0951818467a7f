using UnityEngine;

public class sal : MonoBehaviour {

	public ParticleSystem salut;

	public void salutik()
	{
		// The x and y come from this object, but z is always forced to -50, whatever depth this
		// object has.
		Instantiate(salut, new Vector3(transform.position.x, transform.position.y, -50f), transform.rotation);
	}
}
