/// <summary>
/// One row of the bag item combination table.
/// </summary>
public class BagItemCombineVo : SolsaVia.ITabItemWith1Key<int>
{
    public int ID;

    public int GetKey1()
    {
        return ID;
    }
}
