/*
 * Starts the plugin SDK and configures it from three encrypted text assets, each decrypted with
 * the key given to Init. Other SDKs and analytics are set up at once, and ads after a short delay
 * on a coroutine. A missing asset just skips that part.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SXPluginSDK;
using SXPluginSDK.Android;
using SolsaVia;

public class EXPluginSDKUtil
{
    private static byte[] m_Key;

    public static void Init(string key)
    {
        // This must be set before the helpers below run, since each one decrypts with it.
        m_Key = System.Text.Encoding.Default.GetBytes(key);
        SXPluginSDK.SXPluginSDKMgr.Init(new SXPluginSDKAndroid());
        _initOtherSDKCfg();
        _initAnalytics();
        SXDirector.SP.StartCoroutine(delayInitADS());
    }

    private static void _initOtherSDKCfg()
    {
        
        TextAsset text = Resources.Load<TextAsset>("SXOtherSDKCfg");

        if (text == null)
        {
            return;
        }

        SXPluginSDK.SXPluginSDKMgr.InitOtherSDK(SolsaVia.SXEncrypt.DecryptToString(text.bytes, m_Key));
        // The escape-button exit hook is added only when this config exists.
        SolsaVia.SXDirector.EscapeButtonMethod += SXPluginSDK.SXPluginSDKMgr.ExiteGame;
    }

    private static void _initAnalytics()
    {
        TextAsset text = Resources.Load<TextAsset>("SXAnalyticsCfg");

        if (text == null)
        {
            return;
        }

        SXPluginSDK.SXPluginSDKMgr.InitAnalysis(SolsaVia.SXEncrypt.DecryptToString(text.bytes, m_Key));

        EXAnalysis.Init(new EXAnalysisAdpater());
    }

    private static System.Collections.IEnumerator delayInitADS()
    {
        yield return new WaitForSeconds(0.1f);

        TextAsset text = Resources.Load<TextAsset>("SXADSCfg");

        if (text != null)
        {
            string str = SolsaVia.SXEncrypt.DecryptToString(text.bytes, m_Key);
            SXAdsToEXAdsAdpater sxAdapter = new SXAdsToEXAdsAdpater();
            // The adapter receives the inverse of the UI scale, for example 2 for a scale of 0.5.
            // It also gets a flag that is true on every platform except Android.
            sxAdapter.Init(str, 1 / SXDirector.SP.UIScale,Application.platform!=RuntimePlatform.Android);
            EXADSManager.Init(sxAdapter);
        }


    }
}
