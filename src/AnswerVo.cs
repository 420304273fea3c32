using System.Collections.Generic;

/// <summary>
/// One row of the answer table, keyed by answer id: the answer's steps in order.
/// </summary>
public class AnswerVo : SolsaVia.ITabItemWith1Key<int>
{
    public int AnswerID;

    public List<AnswerStepVo> Steps;

    public int GetKey1()
    {
        return AnswerID;
    }
}
