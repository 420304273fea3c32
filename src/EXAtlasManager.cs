using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads sprite atlases from Resources and keeps them loaded, by path.
/// </summary>
public class EXAtlasManager : SolsaVia.SXSingleton<EXAtlasManager>
{
    private readonly Dictionary<string, Object> m_Atlases = new Dictionary<string, Object>();

    public void LoadAtlas(string path)
    {
        m_Atlases[path] = Resources.Load<Object>(path);
    }
}
