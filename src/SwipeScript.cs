using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swipe2 repeats Swipe's members in the same order, so casting between them keeps the direction.
/// </summary>
public enum Swipe { None, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight };
public enum Swipe2 { None, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight };

/// <summary>
/// Turns a pointer press and release into a Swipe direction. IsSwipingLeft and IsSwipingRight are
/// true in the frame a left or right swipe ends.
/// </summary>
public class swipe_script : MonoBehaviour
{
    /// <summary>
    /// A drag shorter than this, in pixels, is a tap and not a swipe.
    /// </summary>
    public float minSwipeLength = 50f;

    public static Swipe swipeDirection;

    private Vector3 firstPressPos;

    void Update()
    {
        DetectSwipe();
    }

    public void DetectSwipe()
    {
        swipeDirection = Swipe.None;

        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector3 currentSwipe = Input.mousePosition - firstPressPos;

            if (currentSwipe.magnitude < minSwipeLength)
            {
                return;
            }

            // A direction counts when its share of the drag is over a third, so a drag at 45 degrees
            // is diagonal and one at 10 degrees is straight.
            float x = currentSwipe.x / currentSwipe.magnitude;
            float y = currentSwipe.y / currentSwipe.magnitude;
            bool up = y > 0.33f, down = y < -0.33f, left = x < -0.33f, right = x > 0.33f;

            if (up && left) swipeDirection = Swipe.UpLeft;
            else if (up && right) swipeDirection = Swipe.UpRight;
            else if (down && left) swipeDirection = Swipe.DownLeft;
            else if (down && right) swipeDirection = Swipe.DownRight;
            else if (up) swipeDirection = Swipe.Up;
            else if (down) swipeDirection = Swipe.Down;
            else if (left) swipeDirection = Swipe.Left;
            else if (right) swipeDirection = Swipe.Right;
        }
    }

    public static bool IsSwipingLeft()
    {
        return swipeDirection == Swipe.Left;
    }

    public static bool IsSwipingRight()
    {
        return swipeDirection == Swipe.Right;
    }
}
