using System.Collections.Generic;

/// <summary>
/// What EXAnalysis needs from an analytics SDK.
/// </summary>
public interface IAnalysisAdapter
{
    void CustomEvent(string eventID, Dictionary<string, object> parameters);
}
