using UnityEngine;

/// <summary>
/// One row of the tip table, keyed by answer id, with the tip in Chinese and in English.
/// </summary>
public class TipVo : SolsaVia.ITabItemWith1Key<int>
{
    public int AnswerID;

    public string CN;

    public string EN;

    public int GetKey1()
    {
        return AnswerID;
    }

    public string GetLang(SystemLanguage language)
    {
        return EXHelpUtils.IsChinese(language) ? CN : EN;
    }
}
