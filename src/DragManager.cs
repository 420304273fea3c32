/// <summary>
/// Drag handling for levels; nothing in the game's scripts drags yet, so Init only readies it.
/// </summary>
public class DragManager : SolsaVia.SXSingleton<DragManager>
{
    private bool m_Ready;

    public void Init()
    {
        m_Ready = true;
    }
}
