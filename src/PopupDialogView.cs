/// <summary>
/// The dialog on the tip layer, above popups and kept when main views switch.
/// </summary>
[UI(Layer = UILayer.Tip)]
public class PopupDialogView : DialogView
{
}
