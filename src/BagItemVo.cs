/// <summary>
/// One row of the bag item table.
/// </summary>
public class BagItemVo : SolsaVia.ITabItemWith1Key<int>
{
    public int ID;

    public int GetKey1()
    {
        return ID;
    }
}
