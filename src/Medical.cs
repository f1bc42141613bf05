/*
 * Only objects tagged Player are healed by 200, and the pickup is then destroyed.
 */
using UnityEngine;

public class Medical : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            other.gameObject.GetComponent<CoverShooter.CharacterHealth>().Heal(200);
            Destroy(gameObject);
        }


    }

}
