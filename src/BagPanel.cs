/*
 * Bag screen view that chooses its background sprite once, at Start, from the player's star count.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

public class BagPanel : SolsaVia.SXUIBaseView
{
    //物品项
    public BagItem BagItemPrefab;
    //生成位置
    public ScrollRect ScrollView;
    
    public Image bg;
    public Sprite qt;
    public Sprite by;
    public Sprite hj;
    public Sprite zs;
    
    
    void Start()
    {
        // Thresholds are checked from the highest down: above 100 stars uses zs, above 55 hj,
        // above 20 by, and anything else qt. For example, 60 stars gives hj and exactly 20 gives
        // qt.
        if (SXSingleton<EXUserDataManager>.SP.getStarNum() > 100)
        {
            bg.sprite = zs;
        }else if (SXSingleton<EXUserDataManager>.SP.getStarNum() > 55)
        {
            bg.sprite = hj;
        }
        else if (SXSingleton<EXUserDataManager>.SP.getStarNum() > 20)
        {
            bg.sprite = by;
        }
        else 
        {
            bg.sprite = qt;
        }
    }
}
