/*
 * Drags the camera horizontally with the pointer and lets it coast after release, clamped between
 * limitMinX and limitMaxX. While dragging, slideVector keeps a decaying sum of recent pointer
 * deltas. On release it is scaled, capped and handed to the Slide coroutine, which shrinks it each
 * frame. The static Locked flag blocks both dragging and coasting.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public Camera mCamera;
    public CanvasGroup MainCanvasGroup;
    public float limitMinX = -10f;
    public float limitMaxX = 10f;
    private Vector3 oldMousePos;

    public float slideForce = 0.3f;
    public float maxSlideMagnitude = 0.15f;
    private Vector2 slideVector;

    public static bool Locked
    {
        get
        {
            return _Locked;
        }
        set
        {
            _Locked = value;
        }
    }
    static bool _Locked = false;

    public Collider2D mCollider;
    /// <summary>
    /// Because it is static, it keeps the first instance's collider, and later instances skip the
    /// lookup.
    /// </summary>
    public static BoxCollider2D boxColl;

    private float aspectRatio = 50f;

    void Awake()
    {
        if (mCamera == null)
        {
            mCamera = Camera.main;
        }

        if (boxColl == null)
        {
            boxColl = GetComponent<BoxCollider2D>();
        }
    }

    void UpdateBoundsOnRoom()
    {
        aspectRatio = (float)Screen.width / (float)Screen.height;
    }

    IEnumerator Slide()
    {
        while (slideVector.magnitude > 0.05f)
        {
            // Speed decays by 5% per frame and coasting stops below 0.05; for example, a speed of
            // 0.15 takes about 22 frames.
            mCamera.transform.position = new Vector3(Mathf.Clamp(mCamera.transform.position.x - slideVector.x, limitMinX, limitMaxX), mCamera.transform.position.y, mCamera.transform.position.z);
            slideVector *= 0.95f;
            yield return null;
        }
        yield return null;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        oldMousePos = Input.mousePosition;
        slideVector = Vector2.zero;
        // Stopping by name matches the string-started coroutine, so a new touch halts any coast
        // still running.
        StopCoroutine("Slide");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!Locked)
        {
            // For example, a 30-pixel final flick leaves about 0.3 in slideVector, which becomes
            // 0.09 here, under the 0.15 cap.
            slideVector *= slideForce;
            if (slideVector.magnitude > maxSlideMagnitude)
            {
                slideVector = slideVector.normalized * maxSlideMagnitude;
            }
            StartCoroutine("Slide");
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!Locked)
        {
            Vector3 diff = Input.mousePosition - oldMousePos;
            oldMousePos = Input.mousePosition;
            // Pixels are scaled by maxSlideMagnitude and subtracted, so the camera moves against
            // the drag. For example, 100 pixels at 0.15 moves it 15 units.
            mCamera.transform.position = new Vector3(Mathf.Clamp(mCamera.transform.position.x - diff.x * maxSlideMagnitude, limitMinX, limitMaxX), mCamera.transform.position.y, mCamera.transform.position.z);
            // Old momentum drops by 75% on each drag event while the newest delta adds at 1%, so
            // the release speed mostly reflects the last few moves.
            slideVector *= 0.25f;
            slideVector += (Vector2)diff * 0.01f;
        }
    }
}
