/*
 * Field-only view for the lose screen: home, reset and tip buttons, an ad placement box, a tag
 * image and a sound clip.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

public class GameLosePanel : SXUIBaseView
{
    //返回按钮
    public SXButtonScale HomeBtn;
    //重置按钮
    public SXButtonScale ResetBtn;
    //获取提示按钮
    public Button TipBtn;
    //显示胜利物体产生的位置
    public RectTransform AdsBox;
    //存放标签的图片
    public Image TagImg;
    
    public AudioClip audioClip;
}
