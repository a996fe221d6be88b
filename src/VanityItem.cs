/*
 * Asset describing one vanity item, with a static loader that finds it in Resources by type and
 * id.
 */
using UnityEngine;
	
[CreateAssetMenu(fileName = "Vanity", menuName = "Vanity Item", order = 1)]
public class VanityItem : ScriptableObject
{
    public eVanityType type;

    public int id;

    public Sprite Icon;

	public Sprite[] Contents;




    /// <summary>
    /// Builds the path from the type's folder and the id. For example, a hat with id 2 loads
    /// VanityItems/Hats/Hat_2. A missing asset or any other type gives null.
    /// </summary>
    public static VanityItem GetVanityItem(eVanityType type, int id)
    {
        switch (type)
        {
            case eVanityType.clothes:
                return Resources.Load<VanityItem>("VanityItems/Clothes/Cloth_" + id);
            case eVanityType.hat:
                return Resources.Load<VanityItem>("VanityItems/Hats/Hat_" + id);
            case eVanityType.tabletop:
                return Resources.Load<VanityItem>("VanityItems/Mats/Mat_" + id);
            default:
                return null;
        }
    }
}
