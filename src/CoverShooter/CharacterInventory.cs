using UnityEngine;
using UnityEngine.Serialization;
 
namespace CoverShooter
{
  // The CharacterInventory component keeps track of and activates/deactivates weapon and other items when the the CharacterMotor inventory is changed. You may assign the individual weapon
  // items directly on the character object, or by using a pool component such as the InventoryPool component. You may assign the components directly on the character object, or alternatively
  // to a child game object as help to organization of your prefabs as long as they are assigned in the editor.
  [RequireComponent(typeof(CharacterMotor))]
  public class CharacterInventory : MonoBehaviour
  {
    /// <summary>
    /// Each entry's items are toggled at start-up; a null Weapons array makes Awake throw on its
    /// Length.
    /// </summary>
    [Tooltip("All the weapons belonging in the inventory.")]
    public WeaponDescription[] Weapons;

    /// <summary>
    /// -1 lets the first call with any other id count as a change.
    /// </summary>
    private int id=-1;

    void Awake()
    {
      CharacterMotor motor = GetComponent<CharacterMotor>();

      // Deactivate inventory components.
      for (int i = 0; i < Weapons.Length; i++)
      {
        WeaponDescription weapon = Weapons[i];

        // Nested ifs: a null item is skipped; otherwise it is hidden unless the motor has it
        // equipped in hand.
        if (weapon.RightItem != null)
        if (!motor.IsEquipped || motor.Weapon.RightItem != weapon.RightItem)
        {
            weapon.RightItem.SetActive(false);
        }

        // Holsters invert the hand rule: a holster is shown whenever its weapon is not the one in
        // hand.
        if (weapon.RightHolster != null)
        if (!motor.IsEquipped || motor.Weapon.RightHolster != weapon.RightHolster)
        {
            weapon.RightHolster.SetActive(true);
        }

        if (weapon.LeftItem != null)
        if (!motor.IsEquipped || motor.Weapon.LeftItem != weapon.LeftItem)
        {
            weapon.LeftItem.SetActive(false);
        }

        if (weapon.LeftHolster != null)
        if (!motor.IsEquipped || motor.Weapon.LeftHolster != weapon.LeftHolster)
        {
            weapon.LeftHolster.SetActive(true);
        }

        if (weapon.Shield != null)
        if (!motor.IsEquipped || motor.Weapon.Shield != weapon.Shield)
        {
          weapon.Shield.SetActive(false);
        }
      }
    }

    /// <summary>
    /// Repeating the current id returns early, so the logs fire only on a change.
    /// </summary>
    public void ChangeGunShowChapin(int _id)
    {
      if (id == _id)
      {
        return;
      }
      print(_id);
      id = _id;
      print("换枪");
    }
  }
}
