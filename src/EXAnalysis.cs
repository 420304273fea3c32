/*
 * Static entry point for analytics events. Calls go to the adapter set by Init and are dropped
 * until one is set; EXAnalysisAdpater forwards them to the SDK plugin.
 */
using System.Collections.Generic;

public class EXAnalysis 
{
	private static IAnalysisAdapter m_AnalysisAdapter;

	public static void Init(IAnalysisAdapter adapter)
    {
		m_AnalysisAdapter = adapter;
	}

	public static void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
		if (m_AnalysisAdapter != null)
        {
			m_AnalysisAdapter.CustomEvent(eventID, parameters);
		}
	}
}

public class EXAnalysisAdpater : IAnalysisAdapter
{
    public void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
		SXPluginSDK.SXPluginSDKMgr.SXAnalysisPlugin.CustomEvent(eventID, parameters);
	}
}
