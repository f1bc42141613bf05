// Stand-in for the CoverShooter combat kit (a bought asset, not here): the character parts that
// src/ uses.
using System;
using UnityEngine;

namespace CoverShooter
{
    [Serializable]
    public struct WeaponDescription
    {
        public GameObject RightItem;
        public GameObject LeftItem;
        public GameObject RightHolster;
        public GameObject LeftHolster;
        public GameObject Shield;
    }

    public class CharacterMotor : MonoBehaviour
    {
        public bool IsEquipped;
        public WeaponDescription Weapon;

        // The kit's gravity: the character sinks to the ground (y 0) at a steady 25 units a second.
        void Update()
        {
            Vector3 p = transform.position;
            if (p.y > 0) transform.position = new Vector3(p.x, Math.Max(0, p.y - 25 * Time.deltaTime), p.z);
        }
    }

    public class CharacterHealth : MonoBehaviour
    {
        public float Health = 100;

        public void Heal(float amount) => Health += amount;
    }

    public class Actor : MonoBehaviour
    {
        public int Side;
    }
}
