using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏胜利面板
/// </summary>
public class GameWinPanel : SXUIBaseView
{
    //返回首页按钮
    public SXButtonScale HomeBtn;
    //下一关按钮
    public SXButtonScale NextBtn;
    //重置游戏按钮
    public SXButtonScale ResetBtn;
    //显示胜利物体产生的位置
    public RectTransform AdsBox;
    //存放标签的图片
    public Image TagImg;
    
    /// <summary>
    /// Played once, not looped, by GameWinPanelCtrl each time the panel shows.
    /// </summary>
    public AudioClip audioClip;
}
