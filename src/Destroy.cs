/*
 * Any collider entering this trigger gets Heal(-2000) on its CharacterHealth, which deals damage.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
	void OnTriggerEnter (Collider other) {
		other.gameObject.GetComponent<CoverShooter.CharacterHealth> ().Heal (-2000);
	}
}
