// Stand-in for the studio's store-channel library (SXChannel), not the real library: the native build
// names the channel; here there is none, so ChannelName is empty and the game takes its default config.
using LitJson;
using UnityEngine;

namespace SXChannel
{
    public class ChannelManager
    {
        public static string ChannelName { get; set; } = "";

        /// <summary>The config that Init loaded, and its values (null when it does not exist).</summary>
        public string CfgName { get; private set; }

        public JsonData Values { get; private set; }

        static ChannelManager()
        {
            Host.Resetting += () => ChannelName = "";
        }

        public void Init(string cfgName)
        {
            CfgName = cfgName;
            TextAsset text = Resources.Load<TextAsset>(cfgName);
            Values = text == null ? null : JsonMapper.ToObject(text.text);
        }
    }
}
