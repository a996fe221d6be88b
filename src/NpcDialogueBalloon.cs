/*
 * Shows a random customer line from LanguageWizard in the attached chat.
 */
using UnityEngine;

public class NpcDialogueBalloon : MonoBehaviour {

	public		ChatContainer	chat;
	public void 	EnableBalloon(int ClientID)
	{
		chat.TriggerText(LanguageWizard.GetRandomCustomerText(), null, null, false);
	}

}
