using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Engine prefabs and scenes the project doesn't hold load as blank placeholders (assets/Resources,
/// the engine stand-in's blank scene), so the systems' own paths go on past them.
/// </summary>
[Collection("Program")]
public class PlaceholderTests
{
    static void Step(Func<bool> kDone)
    {
        for (int i = 0; i < 300 && !kDone(); ++i)
        {
            System.Threading.Thread.Sleep(10);
            EngineLoop.Step(0.03f);
        }
    }

    [Fact]
    public void SilverDrawRequestReachesTheServer()
    {
        StringWriter kLog = new StringWriter();
        TextWriter kOut = Console.Out;
        Console.SetOut(kLog);
        // The shipped lottery table has no rows; the draw's check needs its type's row.
        CSVLotteryType.Instance().m_kItems[2] = new CSVLotteryType.Item { id = 2 };
        try
        {
            MessageHelper.Broadcast<int>(MessageName.MN_LotteryTypeChange, 2);
            MessageHelper.Broadcast<int>(MessageName.MN_LotteryTimesChange, 1);
            // The two broadcasts before this set lottery type 2 and one draw, and the request call
            // is expected to return null.
            Assert.Null(MessageDispatcher.Instance().FireSendLotteryRequest());
            // The server logs from its own thread; the console's writer locks itself for each write.
            Step(() => { lock (Console.Out) return kLog.ToString().Contains("CSLotteryCard"); });
        }
        finally
        {
            Console.SetOut(kOut);
            CSVLotteryType.Instance().m_kItems.Remove(2);
        }
        // The log is searched only after Console.Out is restored, so the text no longer grows
        // while it is split.
        string strLine = Array.Find(kLog.ToString().Split('\n'), s => s.Contains("[server] request 27 CSLotteryCard"));
        Assert.Contains("\"lotteryType\":2", strLine);
        Assert.Contains("\"times\":1", strLine);
    }

    [Fact]
    public void SceneLoadWithItsLoadingScreenCompletesAndIsHeard()
    {
        // This waits out any load left running by an earlier test before a new load starts.
        Step(() => !Game.Instance().IsLoadingScene());
        ELevel eHeard = ELevel.LVL_None;
        MessageHandler<ELevel> kHeard = e => eHeard = e;
        MessageHelper.AddListener(MessageName.MN_SceneChanged, kHeard);
        Game.Instance().LoadScene(ELevel.LVL_Town);
        // The loading screen already exists when LoadScene returns, before any frame is stepped.
        Assert.NotNull(GameObject.Find("UI_Loading_Prefab(Clone)"));
        Step(() => !Game.Instance().IsLoadingScene());
        MessageHelper.RemoveListener(MessageName.MN_SceneChanged, kHeard);

        Assert.Equal(ELevel.LVL_Town, eHeard);
        Assert.Equal((int)ELevel.LVL_Town, Application.loadedLevel);
        Assert.NotNull(Camera.main);
        Game.Instance().LoadScene(ELevel.LVL_Jinzhou);
        // The second load also reports loading as soon as the call returns.
        Assert.True(Game.Instance().IsLoadingScene());
        Step(() => !Game.Instance().IsLoadingScene());
        Assert.Equal((int)ELevel.LVL_Jinzhou, Application.loadedLevel);
    }
    [Fact]
    public void GuideShowRunsTheScriptOfItsPlaceholder()
    {
        UIGuideManager kGuide = Game.Instance().GetGuide();
        kGuide.Show(1, new GameObject("Tech"));
        // This waits for the guide to report running before it checks its placeholder's invoke.
        Step(() => kGuide.m_bRunning);
        Assert.True(GameObject.FindObjectOfType<UIGuide_Tech>().IsInvoking("ShowGoList"));
        kGuide.Close();
    }

    [Fact]
    public void AdventureResultWaitsInBattleAndPlaysOnTheMap()
    {
        // The shipped adventure tables have no rows; the played message comes from them.
        CSVAdventure.Instance().m_kItems[901] = new CSVAdventure.Item { id = 901, nSizeID = 901 };
        CSVAdventureBig.Instance().m_kItems[901] = new CSVAdventureBig.Item { id = 901, strMsgText1 = "adventure 901" };
        UIManager kUI = Singleton<UIManager>.Instance();
        try
        {
            Step(() => !Game.Instance().IsLoadingScene());
            Game.Instance().LoadScene(ELevel.LVL_BattleField_0);
            Step(() => !Game.Instance().IsLoadingScene());
            kUI.ShowUI(FULLSCREENUI.UI_MAIN);
            MemoryStream kStream = new MemoryStream();
            NetReciever.m_kSerializer.Serialize(kStream, new sanguoprotocol.SCAdventureResult { nAdventureID = 901, nAdventureResultList = new List<int> { 1 } });
            MessageDispatcher.Instance().ProcessMsg((int)ProtocolType.SC_ADVENTURE_RESULT, kStream.ToArray());
            // One frame is stepped so the result has its chance to show; in the battle scene no
            // adventure window opens.
            EngineLoop.Step(0.03f);
            Assert.Null(kUI.GetUIObject(FULLSCREENUI.UI_ADVENTURE));

            kUI.CloseUI(FULLSCREENUI.UI_MAIN);
            Game.Instance().LoadScene(ELevel.LVL_Town);
            Step(() => !Game.Instance().IsLoadingScene());
            kUI.ShowUI(FULLSCREENUI.UI_MAIN);
            // Back in town with the main UI shown, the held result opens the adventure window with
            // the lent row's message.
            Step(() => kUI.GetUIObject(FULLSCREENUI.UI_ADVENTURE) != null);
            UIAdventure kAdventure = kUI.GetUIObject(FULLSCREENUI.UI_ADVENTURE).GetComponent<UIAdventure>();
            Assert.Equal("adventure 901", kAdventure.m_kLabMsg.text);
            EngineLoop.Step(0.03f);
            // A frame passes before the confirm button gets OnClick, and the window is gone right
            // after it.
            kAdventure.m_kBtnConfirm.SendMessage("OnClick");
            Assert.Null(kUI.GetUIObject(FULLSCREENUI.UI_ADVENTURE));
        }
        finally
        {
            CSVAdventure.Instance().m_kItems.Remove(901);
            CSVAdventureBig.Instance().m_kItems.Remove(901);
        }
    }
}
