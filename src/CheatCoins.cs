/*
 * Adds 500 coins to the inventory on each call.
 */
using UnityEngine;

public class CheatCoins : MonoBehaviour
{

	public void AddCoins()
	{
		Inventory.AddCoins(500);
	}
}
