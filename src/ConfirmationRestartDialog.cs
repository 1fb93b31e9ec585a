/// <summary>
/// A two-button dialog that asks whether to restart. GameDialog's OnGUI asks Event for the clicked
/// index: 0 raises the Yes event, and any other index raises No.
/// </summary>
public class ConfirmationRestartDialog : GameDialog {

    public event OnClickEvent Restart_Button_Yes_OnClick;
    public event OnClickEvent Restart_Button_No_OnClick;

    public ConfirmationRestartDialog() : base("Restart the level?", "Yes", "No")
    {
    }

    protected override OnClickEvent Event(int i)
    {
        return i == 0 ? Restart_Button_Yes_OnClick : Restart_Button_No_OnClick;
    }
}
