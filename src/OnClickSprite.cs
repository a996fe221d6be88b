/*
 * Forwards a pointer click to the OnClick UnityEvent only while Interactable is true. id is a free
 * value that MicroGame_Onions sets and reads (1 correct, -1 wrong). Pointer events reach a sprite
 * only with an EventSystem, a raycaster and a collider.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Color = UnityEngine.Color;

public class OnClickSprite : MonoBehaviour, IPointerClickHandler
{
    public bool Interactable;
    public SpriteRenderer sRenderer;
    public UnityEvent OnClick;

    public int id;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Interactable)
        {
            if (OnClick != null)
                OnClick.Invoke();
        }
    }
}
