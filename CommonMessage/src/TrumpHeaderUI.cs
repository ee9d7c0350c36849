/// <summary>
/// Buttons of the Twenty-Nine trump choice header. A trump button sends its symbol index (0 to 4,
/// the TrumpCardHandler.TrumpCardSymbols slots); CANCEL is the value past them and shows no card.
/// </summary>
public class TrumpHeaderUI
{
    public enum HEADERBTN
    {
        CANCEL = 5
    }
}
