/*
 * Shows one client's memento puzzle and pages between clients. DrawPuzzle opens the window and
 * hides each piece whose gift index is unlocked for SelectedClient, so pieces remain only over
 * locked gifts. The paging methods wrap SelectedClient around the client list but do not redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class MementoWindow : MonoBehaviour
{
    public int SelectedClient;

    public Image Avatar;
    public Image MementoImage;

    public GameObject[] PuzzlePieces;

    public void DrawPuzzle()
    {

        gameObject.SetActive(true);
        for (int i = 0; i < PuzzlePieces.Length; i++)
        {
            if (ClientsGifts.IsGiftUnlocked(SelectedClient, i))
            {
                PuzzlePieces[i].gameObject.SetActive(false);
            }
            else
            {
                PuzzlePieces[i].gameObject.SetActive(true);
            }
        }
    }

    public void MoveNextPage()
    {
        SelectedClient ++;
        if (SelectedClient >= ClientsManager.instance.clients.Count)
        {
            SelectedClient = 0;
        }
    }
    public void MovePreviousPage()
    {
        SelectedClient--;

        if(SelectedClient < 0)
        {
            // With an empty client list this wraps to 0 rather than -1.
            SelectedClient = Mathf.Max(0, ClientsManager.instance.clients.Count - 1);
        }
    }
}
