using UnityEngine;

// What the pause and confirmation dialogs share: a title and a row of buttons, each raising its own event.
public abstract class GameDialog {

    public delegate void OnClickEvent();

    public bool isShown;
    string title;
    string[] buttons;

    protected GameDialog(string title, params string[] buttons)
    {
        this.title = title;
        this.buttons = buttons;
    }

    public void Show()
    {
        isShown = true;
    }

    public void Hide()
    {
        isShown = false;
    }

    // The event that button i raises.
    protected abstract OnClickEvent Event(int i);

    public void OnGUI()
    {
        GUI.Label(new Rect(Utils.getX(300), Utils.getY(120), Utils.getX(200), Utils.getY(40)), title);
        for (int i = 0; i < buttons.Length; i++)
        {
            if (GUI.Button(new Rect(Utils.getX(300), Utils.getY(180 + 70 * i), Utils.getX(200), Utils.getY(50)), buttons[i]))
            {
                OnClickEvent onClick = Event(i);
                if (onClick != null)
                    onClick();
            }
        }
    }
}
