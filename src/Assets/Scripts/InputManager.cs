using System.Collections.Generic;
using UnityEngine;

public delegate void TouchSwipeEventHandler(object sender, InputManager.Swipe swipe);
public delegate void TouchBeginEventHandler(object sender, Touch touch);
public delegate void TouchEndedEventHandler(object sender, Touch touch);

/// <summary>
/// Reads the touches each frame: a finger moved far enough is a swipe, one lifted before that is a tap, and two
/// taps close together are a double tap. Swipes are also kept for the run to read while it is updating.
/// </summary>
public class InputManager : MonoBehaviour
{
    public enum Swipe
    {
        None,
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// How far, as a share of the screen's height, a finger must move to swipe.
    /// </summary>
    private const float SwipeLength = 0.05f;
    private const float DoubleTapTime = 0.3f;

    public static InputManager Instance;

    public event TouchSwipeEventHandler TouchSwipe;
    public event TouchBeginEventHandler TouchBegin;
    public event TouchEndedEventHandler TouchEnded;

    /// <summary>
    /// Whether swipes are kept for GetSwipeData.
    /// </summary>
    public bool Updating = false;

    private Queue<Swipe> m_Swipes = new Queue<Swipe>();
    private bool m_Touching = false;
    private bool m_Swiped = false;
    private Vector2 m_TouchStart;
    private float m_LastTapTime = -1f;
    private bool m_DoubleTapped = false;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    m_Touching = true;
                    m_Swiped = false;
                    m_TouchStart = touch.position;
                    if (TouchBegin != null)
                    {
                        TouchBegin(this, touch);
                    }
                    break;

                case TouchPhase.Moved:
                    ReadSwipe(touch);
                    break;

                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (!ReadSwipe(touch) && m_Touching && !m_Swiped)
                    {
                        ReadTap();
                    }
                    m_Touching = false;
                    if (TouchEnded != null)
                    {
                        TouchEnded(this, touch);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Swipes once the finger is far enough from where it went down; true when it swiped now.
    /// </summary>
    private bool ReadSwipe(Touch touch)
    {
        if (!m_Touching || m_Swiped)
        {
            return false;
        }

        Vector2 move = touch.position - m_TouchStart;
        if (Mathf.Abs(move.x) < SwipeLength * Screen.height && Mathf.Abs(move.y) < SwipeLength * Screen.height)
        {
            return false;
        }

        Swipe swipe;
        if (Mathf.Abs(move.x) > Mathf.Abs(move.y))
        {
            swipe = move.x < 0f ? Swipe.Left : Swipe.Right;
        }
        else
        {
            swipe = move.y > 0f ? Swipe.Up : Swipe.Down;
        }

        m_Swiped = true;
        if (Updating)
        {
            m_Swipes.Enqueue(swipe);
        }
        if (TouchSwipe != null)
        {
            TouchSwipe(this, swipe);
        }
        return true;
    }

    private void ReadTap()
    {
        if (m_LastTapTime >= 0f && Time.time - m_LastTapTime <= DoubleTapTime)
        {
            m_DoubleTapped = true;
            m_LastTapTime = -1f;
        }
        else
        {
            m_LastTapTime = Time.time;
        }
    }

    public int SwipeDataAvailable()
    {
        return m_Swipes.Count;
    }

    /// <summary>
    /// The oldest swipe kept, or None.
    /// </summary>
    public Swipe GetSwipeData()
    {
        return m_Swipes.Count > 0 ? m_Swipes.Dequeue() : Swipe.None;
    }

    /// <summary>
    /// True once after each double tap.
    /// </summary>
    public bool HasDoubleTapped()
    {
        bool doubleTapped = m_DoubleTapped;
        m_DoubleTapped = false;
        return doubleTapped;
    }
}
