/*
 * Dresses the bunny's sprite parts from vanity items. At start it loads the saved hat and clothes
 * IDs into static fields. It listens to VanityStoreDrawer.OnItemEquiped to swap sprites live and
 * unsubscribes in OnDestroy. A clothes item supplies five sprites that map onto eight parts, with
 * some sprites shared by two parts.
 */
using System.Xml.Serialization;
using UnityEngine;

public class BunnyDresser : MonoBehaviour
{
	public SpriteRenderer[] BodyParts;
	public static int CurrentHatID = -1;
	public static int CurrentClothesID = -1;
	/*
	0 - Hat
	1 - ArmFG
	2 - ArmFG2
	3 - ArmFD2
	4 - BodyFG
	5 - Leg
	6 - BodyFG2
	7 - BodyFD2
	8 - ArmFD
	*/

	void Start()
	{
		VanityStoreDrawer.OnItemEquiped += LoadSkin;
		LoadSavedHat();
		LoadSavedClothes();
	}

	/// <summary>
	/// Removing the handler keeps the static event from calling into a destroyed object.
	/// </summary>
	void OnDestroy()
	{
		VanityStoreDrawer.OnItemEquiped -= LoadSkin;
	}

	void LoadSavedHat()
	{
		// A saved value of -1, the default, means no hat, so the hat part is hidden.
		CurrentHatID = VanityUnlocker.GetSavedValue(eVanityType.hat, -1);
		if (CurrentHatID >= 0)
		{
			VanityItem item = VanityItem.GetVanityItem(eVanityType.hat, CurrentHatID);
			BodyParts[0].sprite = item.Contents[0];
			BodyParts[0].gameObject.SetActive(true);
		}
		else
		{
			BodyParts[0].gameObject.SetActive(false);
		}
	}

	void LoadSavedClothes()
	{
		CurrentClothesID = VanityUnlocker.GetSavedValue(eVanityType.clothes, -1);
		if (CurrentClothesID >= 0)
		{
			// Unlike the hat path, a null item here leaves the current clothes sprites in place.
			VanityItem item = VanityItem.GetVanityItem(eVanityType.clothes, CurrentClothesID);

			if (item != null)
			{

				//ArmFG
				BodyParts[1].sprite = item.Contents[0];

				//ArmFG2
				BodyParts[2].sprite = item.Contents[1];

				//ArmFD2
				BodyParts[3].sprite = item.Contents[1];

				//BodyFG
				BodyParts[4].sprite = item.Contents[2];

				//Leg
				BodyParts[5].sprite = item.Contents[2];

				//BodyFG2
				BodyParts[6].sprite = item.Contents[3];

				//BodyFD2
				BodyParts[7].sprite = item.Contents[4];

				//ArmFD
				BodyParts[8].sprite = item.Contents[4];
			}
		}
	}

	public void LoadSkin(VanityItem item)
	{
		// Only hats and clothes are handled, and other vanity types fall through. Equipping does
		// not update CurrentHatID or CurrentClothesID.
		switch (item.type)
		{
			case eVanityType.hat:
				BodyParts[0].sprite = item.Contents[0];
				BodyParts[0].gameObject.SetActive(true);
				break;

			case eVanityType.clothes:
				//ArmFG
				BodyParts[1].sprite = item.Contents[0];

				//ArmFG2
				BodyParts[2].sprite = item.Contents[1];

				//ArmFD2
				BodyParts[3].sprite = item.Contents[1];

				//BodyFG
				BodyParts[4].sprite = item.Contents[2];

				//Leg
				BodyParts[5].sprite = item.Contents[2];

				//BodyFG2
				BodyParts[6].sprite = item.Contents[3];

				//BodyFD2
				BodyParts[7].sprite = item.Contents[4];

				//ArmFD
				BodyParts[8].sprite = item.Contents[4];
				break;
		}
	}
}
