/// <summary>
/// Network wait indicator: WaitManager shows it while requests or in-game waits are pending and
/// hides it when none is left. The prefab holds all it shows.
/// </summary>
[UI(Layer = UILayer.Tip)]
public class WaitView : View
{
}
