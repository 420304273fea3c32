/*
 * Gives Unity's device language, and treats all three Chinese variants as Chinese when
 * AnswerStepVo and TipVo choose CN over EN.
 */
using UnityEngine;

public static class EXHelpUtils
{
    public static SystemLanguage SystemLanguage
    {
        get { return Application.systemLanguage; }
    }

    public static bool IsChinese(SystemLanguage language)
    {
        return language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional;
    }
}
