/// <summary>
/// A two-button dialog that asks whether to leave. GameDialog's OnGUI asks Event for the clicked
/// index: 0 raises the Yes event, and any other index raises No.
/// </summary>
public class ConfirmationExitDialog : GameDialog {

    public event OnClickEvent Exit_Button_Yes_OnClick;
    public event OnClickEvent Exit_Button_No_OnClick;

    public ConfirmationExitDialog() : base("Leave for the main menu?", "Yes", "No")
    {
    }

    protected override OnClickEvent Event(int i)
    {
        return i == 0 ? Exit_Button_Yes_OnClick : Exit_Button_No_OnClick;
    }
}
