/*
 * Startup entry point. It disables multi-touch and registers each UI panel controller with its
 * config. It then starts SDKs, managers, resources, config tables, channel settings and save data,
 * in an order where later steps use earlier ones, and finally plays the opening music.
 */
using System.Collections.Generic;
using UnityEngine;
using SolsaVia;

public class Launch : SXLaunchApp
{
    /// <summary>
    /// Passed to EXPluginSDKUtil.Init to decrypt the SDK config assets.
    /// </summary>
    private static string Key = "<config-decryption-key>";
    public override void StartUp()
    {
        // Only one touch is handled at a time across the game.
        Input.multiTouchEnabled = false;

        // UI config is loaded first, because every registration below reads its entry from it.
        UIConfig.Init();

        this._initUI();
        this._initEscapeX();
    }

    private void _initUI()
    {
        SXUIMananger mgr = SXUIMananger.SP;

        // Each panel ID is paired with a controller built from that panel's config entry.
        mgr.RegisterUICtrl(EXUIConfig.GameUI, new GameUICtrl(UIConfig.GetSXUIVo(EXUIConfig.GameUI)));
        mgr.RegisterUICtrl(EXUIConfig.BagPanel, new BagPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.BagPanel)));
        mgr.RegisterUICtrl(EXUIConfig.GameWinPanel, new GameWinPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GameWinPanel)));
        mgr.RegisterUICtrl(EXUIConfig.GameLosePanel, new GameLosePanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GameLosePanel)));
        mgr.RegisterUICtrl(EXUIConfig.BagItemPanel, new BagItemPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.BagItemPanel)));
        mgr.RegisterUICtrl(EXUIConfig.TipPanel, new TipPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.TipPanel)));
        mgr.RegisterUICtrl(EXUIConfig.SetUpPanel, new SetUpPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.SetUpPanel)));
        mgr.RegisterUICtrl(EXUIConfig.AnswerPanel, new AnswerPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.AnswerPanel)));
        mgr.RegisterUICtrl(EXUIConfig.GuidePanel, new GuidePanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GuidePanel)));
        mgr.RegisterUICtrl(WordGameUIConfig.Level1Panel, new Level1PanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.Level1Panel)));
        mgr.RegisterUICtrl(WordGameUIConfig.Level2Panel, new Level2PanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.Level2Panel)));
        mgr.RegisterUICtrl(WordGameUIConfig.Level3Panel, new Level3PanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.Level3Panel)));
        
    }

    private void _initEscapeX()
    {

        // SDK setup comes first; its ads part finishes on a coroutine after a short delay.
        EXPluginSDKUtil.Init(Key);

        SXSingleton<LevelManager>.SP.Init();

        SXSingleton<DragManager>.SP.Init();

        SXSingleton<AchievementMgr>.SP.Init();

        // The execute manager is sized to EXExecuteTag.TagMaxNum and must exist before
        // EXUserDataManager.Init registers its save handler.
        SXSingleton<SolsaVia.SXExecuteMgr>.SP.Init(EXExecuteTag.TagMaxNum);

        this._initRes();

        this._initCfg();

        this._initChannel();

        // This comes after _initRes and _initCfg, because a first run reads EXConfig and the level
        // table to open the starting levels.
        SXSingleton<EXUserDataManager>.SP.Init();

        // Level-over notifications from LevelManager go to the card stage scene.
        SXSingleton<LevelManager>.SP.LevelOverAction += CardStageScene.LevelOverAction;

        SXAudioManager.SP.PlayMusic("bgm1");
    }

    private void _initRes()
    {
        EXConfig.SP.Init();
        SXSingleton<EXAtlasManager>.SP.LoadAtlas("SpriteAtlas/ItemAtlas");
    }

    private void _initCfg()
    {
        // Each table manager parses its own TextAsset from Resources/Configs.
        SXSingleton<AchievementVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/AchievementCfg"));
        SXSingleton<BagItemCombineVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/BagItemCombineCfg"));
        SXSingleton<BagItemVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/BagItemCfg"));
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/LevelCfg"));
        SXSingleton<TipVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/TipCfg"));
        SXSingleton<AnswerVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/AnswerCfg"));
    }

    private void _initChannel()
    {
        Dictionary<string, string> vals = new Dictionary<string, string>();
        vals.Add("appstore", "Configs/ChannelAppStoreCfg");
        vals.Add("googleplay", "Configs/ChannelGooglePlayCfg");
        vals.Add("taptap", "Configs/ChannelTapTapCfg");
        vals.Add("oppo", "Configs/ChannelOppoCfg");
        vals.Add("vivo", "Configs/ChannelVivoCfg");
        vals.Add("m4399", "Configs/ChannelM4399Cfg");
        vals.Add("review", "Configs/ChannelReviewNoAdsCfg");

        string channelName = SXChannel.ChannelManager.ChannelName;

        string cfgName;
        // Any channel name not listed falls back to the default channel config.
        if (!vals.TryGetValue(channelName, out cfgName))
        {
            cfgName = "Configs/ChannelDefualtCfg";
        }

        SXSingleton<SXChannel.ChannelManager>.SP.Init(cfgName);
    }

   
}
