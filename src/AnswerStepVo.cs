using UnityEngine;

/// <summary>
/// One step of an answer: a picture (Resources path) and its text in Chinese and in English.
/// </summary>
public class AnswerStepVo
{
    public string Pic;

    public string CN;

    public string EN;

    public string GetLang(SystemLanguage language)
    {
        return EXHelpUtils.IsChinese(language) ? CN : EN;
    }
}
