/*
 * Drives a memento album whose page -1 is a cover picture and whose pages 0 to count-1 belong to
 * the clients. NextPage and PreviousPage move MementoWindow and CurrentPage together and wrap at
 * both ends. They then either show and refresh the cover or hide it and draw the client's puzzle.
 * Refreshing the cover plays the "first_time" animation for TrinketBFD.LastClient when that
 * client's love level is 3, levels the client up and unlocks gift 4. Other clients with gift 4
 * unlocked get "rest_times".
 */
using UnityEngine;

public class PhotographManager : MonoBehaviour
{
    /// <summary>
    /// Animators on bubbles
    /// </summary>
    public Animator[] clients;

    public GameObject Picture;

    public MementoWindow MementoWindow;

    /// <summary>
    /// Starts on the cover. OnEnable refreshes the picture but does not reset this value.
    /// </summary>
    private int CurrentPage = -1;

    private void OnEnable()
    {
        UpdatePictureData();
    }

    private void UpdatePictureData()
    {
        Picture.SetActive(true);
        for (int clientID = 0; clientID < clients.Length; ++clientID)
        {
            if (clientID == TrinketBFD.LastClient)
            {
                if (ClientsManager.instance.GetClientLoveLevel(clientID) == 3)
                {
                    clients[clientID].SetTrigger("first_time");
                    ClientsManager.instance.LevelUp(clientID);
                    ClientsGifts.UnlockGift(clientID, 4);
                }
            }
            else
            {
                if (ClientsGifts.IsGiftUnlocked(clientID, 4))
                {
                    clients[clientID].SetTrigger("rest_times");
                }
            }
        }
    }

    public void NextPage()
    {
        // With three clients, moving on from page 2 gives 3, which wraps back to the cover at -1.
        CurrentPage++;
        MementoWindow.MoveNextPage();
        // Past the last client the album wraps to page -1, the cover picture. The page decides, as
        // MoveNextPage has already wrapped the selected client.
        if (CurrentPage >= ClientsManager.instance.clients.Count)
        {
            MementoWindow.SelectedClient = -1;
            CurrentPage = -1;
        }

        if (CurrentPage == -1)
        {
            Picture.gameObject.SetActive(true);
            UpdatePictureData();
        }
        else
        {
            Picture.gameObject.SetActive(false);
            MementoWindow.DrawPuzzle();
        }
    }

    public void PreviousPage()
    {
        MementoWindow.MovePreviousPage();
        // Moving back from the cover gives -2, which wraps to count - 1; that is page 2 with three
        // clients.
        CurrentPage--;
        // Going back from the cover wraps to the last page, the last client's.
        if (CurrentPage < -1)
        {
            MementoWindow.SelectedClient = ClientsManager.instance.clients.Count - 1;
            CurrentPage = ClientsManager.instance.clients.Count - 1;
        }

        if (CurrentPage == -1)
        {
            Picture.gameObject.SetActive(true);
            UpdatePictureData();
        }
        else
        {
            Picture.gameObject.SetActive(false);
            MementoWindow.DrawPuzzle();
        }
    }

    public void Disable()
    {
        ClientsManager.TryingSpawningLove = false;
    }

    public void EnableUnlockedClient(int clientID)
    {
        // Activating the object runs OnEnable, which refreshes the cover before this trigger
        // fires.
        this.gameObject.SetActive(true);
        clients[clientID].SetTrigger("first_time");
    }

    public void SharePhotograph()
    {
        Hyper.Share.TakeRectTransformScreenshootPicture();
    }
}
