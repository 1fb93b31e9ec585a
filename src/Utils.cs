using UnityEngine;

public class Utils {

    // The layout is made for an 800x480 screen and scaled to the current one.
    public static float getX(float x)
    {
        return x * Screen.width / 800f;
    }

    public static float getY(float y)
    {
        return y * Screen.height / 480f;
    }
}
