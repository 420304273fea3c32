using LitJson;
using UnityEngine;

/// <summary>
/// Game settings from Configs/EXConfig: how levels open, and how many are open at the first start in
/// FixedNum mode.
/// </summary>
public class EXConfig : SolsaVia.SXSingleton<EXConfig>
{
    public EXLevelAddType Type;

    public int OpenLevelNum;

    public void Init()
    {
        JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>("Configs/EXConfig").text);
        Type = (EXLevelAddType)System.Enum.Parse(typeof(EXLevelAddType), (string)data["Type"]);
        OpenLevelNum = (int)data["OpenLevelNum"];
    }
}
