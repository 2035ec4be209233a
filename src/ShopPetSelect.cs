/*
 * Equips the pet chosen in the pet info panel; 0 means no selection.
 */
using UnityEngine;

public class ShopPetSelect : MonoBehaviour
{
	public ShopPetBtnManager ShopPetMannager;
	
	void OnClick()
	{
        SoundController.playSound(SoundController._SoundType.System_Click_1);

        ShopPetMannager.EquipPet(Constants.PetIdx);
    }
}
