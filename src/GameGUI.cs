using UnityEngine;

public class GameGUI {

    // The HUD item that GamePlayScript keeps and draws nowhere else: the lives left.
    public void OnGUI()
    {
        GUI.Label(new Rect(Utils.getX(650), Utils.getY(52), Utils.getX(140), Utils.getY(40)), "Lives " + GamePlayScript.life);
    }
}
