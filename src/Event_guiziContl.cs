/// <summary>
/// The close-up panel of a cabinet whose steps sit one level deeper.
/// </summary>
public class Event_guiziContl : guiziContl
{
}
