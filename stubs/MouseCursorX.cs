// Stand-in for the operating system's pointer helper. MoveCursor sets the pointer; Click presses
// there, and the UnityEngine stand-in's GUI.Button under it sees the click.
using UnityEngine;

public static class MouseCursorX
{
    public static int x, y;

    public static void MoveCursor(int x, int y)
    {
        MouseCursorX.x = x;
        MouseCursorX.y = y;
    }

    public static void Click(int x, int y)
    {
        MoveCursor(x, y);
        Input.click = new Vector2(x, y);
    }
}
