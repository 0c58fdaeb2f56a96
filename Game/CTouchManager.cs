/*
 * Turns either device touches or left-mouse input into a shared static cache of up to five
 * TouchItem entries, which ProcessTouches refreshes from Update once per frame. count tells
 * callers how many cache slots the latest pass filled, and the getters check an id against it,
 * returning zero vectors or CANCELED when it fails. On iOS and Android outside the editor, real
 * touches are read; everywhere else the left mouse button is reported as a single touch. The
 * collider lookups cast a ray from a camera through a touch's screen position and return the hit
 * object only for one phase.
 */
using UnityEngine;

public class CTouchManager : MonoBehaviour
{
    /// <summary>
    /// Caps both the cache length and how many device touches are read in one pass.
    /// </summary>
    private const int MAX_TOUCHES = 5;
    /// <summary>
    /// Slots at or above touchCount are not cleared and may hold data from earlier frames.
    /// </summary>
    public static TouchItem[] touchCache = new TouchItem[MAX_TOUCHES];
    /// <summary>
    /// Working item shared by both input paths; in mouse mode it keeps the previous position, so
    /// deltas are measured against it.
    /// </summary>
    private static TouchItem touchItem;
    /// <summary>
    /// Reset at the start of each pass; in mouse mode it stays zero on frames with no button
    /// activity.
    /// </summary>
    private static int count = 0;

    /// <summary>
    /// Set on press and cleared on release, so the mouse path can tell a drag from idle frames.
    /// </summary>
    private static bool mouseLeftButtonDown = false;
    // Use this for initialization
    
    void Start() {    }

    // Update is called once per frame
    void Update() 	{ 	    ProcessTouches(); 	}

    public static int touchCount
    {
        get { return count; }
    }

    public static bool IsTouchValid( int id )
    {
        bool isValid = false;
        // Only an upper bound is checked, against the count from the latest pass.
        if ( id < touchCount )
            isValid = true;

        return isValid;
    }

    public static bool GetTouchPos( int id, out Vector2 pos )
    {
        bool isValid = IsTouchValid(id);
        if ( isValid )
            pos = touchCache[id].position;
        else
            pos = Vector2.zero;

        return isValid;
    }

    /// <summary>
    /// 深度값을 추가하여 현재 터치된 좌표에대한 실제 월드 좌표를 가져온다.
    /// </summary>
    public static bool GetTouchPos(int id, float depth, out Vector2 pos)
    {
        bool isValid = IsTouchValid(id);
        if (isValid)
        {
            // The hit point within depth is used when a collider is hit; otherwise the ray point
            // at depth is used.
            Ray worldRay = Camera.main.ScreenPointToRay(touchCache[id].position);

            // Fallback point: for example, depth 10 gives the point 10 units along the ray from
            // the camera.
            Vector3 touchPos = worldRay.GetPoint(depth);

            RaycastHit hit;
            if (Physics.Raycast(worldRay, out hit, depth))
                touchPos = hit.point;
            // Only x and y of the world point are returned; z is dropped.
            pos.x = touchPos.x;
            pos.y = touchPos.y;
        }
        else
            pos = Vector2.zero;

        return isValid;
    }

    public static bool GetTouchDeltaPos( int id, out Vector2 deltaPos )
    {
        bool isValid = IsTouchValid(id);
        if ( isValid )
            deltaPos = touchCache[id].deltaPosition;
        else
            deltaPos = Vector2.zero;

        return isValid;
    }

    public static bool GetTouchPhase( int id, out TouchPhaseEnum phase )
    {
        // CANCELED is what an invalid id reports.
        phase = TouchPhaseEnum.CANCELED;
        bool isValid = IsTouchValid(id);
        if ( isValid )
            phase = touchCache[id].phase;

        return isValid;   
    }
    
    /// <summary>
    /// 터치되어진 부분의 객체 정보를 가져온다. (MainCamera시점으로)
    /// </summary>
    /// <param name="depth"></param>
    public static GameObject GetTouchDownCollider(float depth)
    {
        // Only a touch that began in this pass can hit; a held or moving touch yields null.
        if (touchItem.phase == TouchPhaseEnum.BEGAN)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(touchItem.position);
            if (Physics.Raycast(ray, out hit, depth))
            {
                return hit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The phase is read from the touch at count.
    /// </summary>
    public static GameObject GetTouchDownCollider(int count, float depth)
    {
        // Reads the cache slot at that index directly, without comparing it to touchCount.
        if (touchCache[count].phase == TouchPhaseEnum.BEGAN)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(touchCache[count].position);
            if (Physics.Raycast(ray, out hit, depth))
            {
                return hit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same as the depth-only lookup, but casts from the given camera instead of Camera.main.
    /// </summary>
    public static GameObject GetTouchDownCollider(Camera camera, float depth)
    {
        if (touchItem.phase == TouchPhaseEnum.BEGAN)
        {
            RaycastHit hit;
            Ray ray = camera.ScreenPointToRay(touchItem.position);
            if (Physics.Raycast(ray, out hit, depth))
            {
                return hit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Indexed variant that casts from the given camera.
    /// </summary>
    public static GameObject GetTouchDownCollider(Camera camera, int count, float depth)
    {
        if (touchCache[count].phase == TouchPhaseEnum.BEGAN)
        {
            RaycastHit hit;
            Ray ray = camera.ScreenPointToRay(touchCache[count].position);
            if (Physics.Raycast(ray, out hit, depth))
            {
                return hit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 화면에 터치가 이동중이었을 경우 해당 객체의 정보를 가져온다.
    /// </summary>
    public static GameObject GetTouchMoveCollider(Camera camera, int count, float depth)
    {
        // Only moving touches qualify; a stationary finger yields null even over a collider.
        if (touchCache[count].phase == TouchPhaseEnum.MOVED)
        {
            RaycastHit hit;
            Ray ray = camera.ScreenPointToRay(touchCache[count].position);
            if (Physics.Raycast(ray, out hit, depth))
            {
                return hit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The process touches.
    /// </summary>
    /// <returns>
    /// The process touches.
    /// </returns>
	public static int ProcessTouches()
	{		
        // Mobile platforms fall back to mouse events while in the editor.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            if (Application.isEditor == true)
            {
                return ProcessMouseEvents();
            }
            else
            {
                return ProcessRealTouches();
            }
        }
        else
            return ProcessMouseEvents();
	}
	/// <summary>
	/// Processes the mouse events.
	/// </summary>
	/// <returns>
	/// The mouse events.
	/// </returns>
	private static int ProcessMouseEvents()
	{
        // Cleared first, so a frame with no press, release or held button reports zero touches.
        count = 0;

        // The flag guard keeps a repeated down event from restarting a touch already in progress.
        if (Input.GetMouseButtonDown(0) && mouseLeftButtonDown == false)
        {
            mouseLeftButtonDown = true;
            touchItem.phase = TouchPhaseEnum.BEGAN;
            touchItem.position = Input.mousePosition;
            // A press starts with zero delta; later frames measure from this position.
            touchItem.deltaPosition = Vector2.zero;
            count = 1;

            touchCache[0] = touchItem;      
                
        }
        else if (Input.GetMouseButtonUp(0) && mouseLeftButtonDown)
        {
            mouseLeftButtonDown = false;

            // The release frame reports ENDED once, at the final position, with its last movement
            // delta.
            touchItem.phase = TouchPhaseEnum.ENDED;
            
            UpdatePosition();

            touchCache[0] = touchItem;
            count = 1;
        }
        else if (mouseLeftButtonDown == true)
        {//마우스 왼쪽을 누른 상태로 마우스를 이동 중.
            // While the button is held, every frame is reported as MOVED even if the mouse did not
            // move, so STATIONARY never appears on this path.
            touchItem.phase = TouchPhaseEnum.MOVED;
            UpdatePosition();

            touchCache[0] = touchItem;
            count = 1;
        }

        return count;
	}

	/// <summary>
	/// Updates the position.
	/// </summary>
	private static void UpdatePosition()
	{
		Vector2 pos = Input.mousePosition;
		 
		// The delta is taken before the position is overwritten; for example, previous (100, 50)
		// and mouse (110, 45) give delta (10, -5).
		touchItem.deltaPosition = pos - touchItem.position;
		touchItem.position = pos;
	}

    /// <summary>
    /// Processes the real touches.
    /// </summary>
    /// <returns>
    /// The real touches.
    /// </returns>
    private static int ProcessRealTouches()
    {
        // Touches beyond the fifth are ignored; for example, seven fingers give count 5.
        count = Mathf.Min(Input.touchCount, MAX_TOUCHES);

        for (int i = 0; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);

            int fingerId = touch.fingerId;
            if (fingerId >= MAX_TOUCHES)
            {
                fingerId = fingerId % MAX_TOUCHES;
            }

            // Delta and position are copied straight from the device touch.
            touchItem.deltaPosition = touch.deltaPosition;
            touchItem.position = touch.position;

            // Each device phase maps one-to-one onto a TouchPhaseEnum value.
            switch (touch.phase)
            {
                case TouchPhase.Ended:
                    {
                        touchItem.phase = TouchPhaseEnum.ENDED;
                        break;
                    }
                case TouchPhase.Canceled:
                    {
                        touchItem.phase = TouchPhaseEnum.CANCELED;
                        break;
                    }
                case TouchPhase.Began:
                    {
                        touchItem.phase = TouchPhaseEnum.BEGAN;
                        break;
                    }
                case TouchPhase.Moved:
                    {
                        touchItem.phase = TouchPhaseEnum.MOVED;
                        break;
                    }
                case TouchPhase.Stationary:
                    {
                        touchItem.phase = TouchPhaseEnum.STATIONARY;
                        break;
                    }
            }

            // touchItem keeps the last touch of the loop, which the collider lookups without a
            // count then read as the current phase.
            touchCache[i] = touchItem;
        }

        // Cache indices follow the order of Input.GetTouch, not finger ids.
        return count;
		

    }
}
