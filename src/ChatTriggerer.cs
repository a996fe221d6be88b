/*
 * Shows a localized tutorial chat line, looked up by MessageID, in the chosen container, and
 * passes the chat's end on to the OnChatEnded event set in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class ChatTriggerer : MonoBehaviour
{
    public string MessageID;


    public eChatContainer container;

    public UnityEvent OnChatEnded;
    public bool locked;

    public bool blocksTaps = true;

    
    public void Trigger()
    {
        if(Chat.instance == null)
            Chat.instance = FindObjectOfType<Chat>();

        Chat.instance.TiggerChat(container, LanguageWizard.GetTutorialText(MessageID), ChatEndedCall, null, locked, blocksTaps);
		
        Debug.Log(LanguageWizard.GetTutorialText(MessageID));
    }

    void ChatEndedCall()
    {
        OnChatEnded?.Invoke();
    }
}
