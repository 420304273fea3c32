/*
 * Chooses the first scene at startup. The very first launch loads Level0 and clears the first-run
 * flag; later launches load Welcome.
 */
using SolsaVia;
using UnityEngine;

public class LaunchScene : MonoBehaviour
{
    private void Start()
    {
        if (SXSingleton<EXUserDataManager>.SP.IsFrist)
        {
            SXSingleton<EXUserDataManager>.SP.IsFrist = false;
            SXDirector.SP.LoadScene("Level0");
        }
        else
        {
            SXDirector.SP.LoadScene("Welcome");
        }
    }
}
