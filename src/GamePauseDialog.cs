/// <summary>
/// The Paused dialog with three buttons. GameDialog's OnGUI maps index 0 to Resume, 1 to Restart
/// and any other index to Main Menu, and raises the event only if it has a subscriber.
/// </summary>
public class GamePauseDialog : GameDialog {

    public event OnClickEvent Button_Resume_OnClick;
    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;

    public GamePauseDialog() : base("Paused", "Resume", "Restart", "Main Menu")
    {
    }

    protected override OnClickEvent Event(int i)
    {
        return i == 0 ? Button_Resume_OnClick : i == 1 ? Button_Restart_OnClick : Button_MainMenu_OnClick;
    }
}
