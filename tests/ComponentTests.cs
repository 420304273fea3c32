/*
 * Tests the in-level components, each put on a bare GameObject and run by advancing Host frames of
 * a given length. The first Host.Frame() after adding components lets them start; the seconds
 * passed to later frames drive their timers. The checks read slider values, the events an FSM
 * received, material offsets, child objects and the camera's position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The in-level components, run by the engine stand-in's frames.</summary>
public class ComponentTests : GameTest
{
    [Fact]
    public void HpBar_FallsEachSecond_SendsEachHpEventOnce_DesHpHidesAndRefills()
    {
        // The FSM that receives the hp events sits on a different object from the bar.
        PlayMakerFSM fsm = new GameObject("Hp").AddComponent<PlayMakerFSM>();
        GameObject bar = new GameObject("HpBar");
        Slider slider = bar.AddComponent<Slider>();
        slider.maxValue = 65;
        slider.value = 65;
        Hp_12Level hp = bar.AddComponent<Hp_12Level>();
        Host.Frame();
        // One second takes 65 to 64; 43 more reach 21 with no event; the next reaches 20 and sends
        // 20Hp; 20 more reach 0 and send 0Hp, and the last 5 seconds at 0 send nothing more.
        Host.Frame(1f);
        Assert.Equal(64, slider.value);
        Host.Frames(43, 1f);
        Assert.Empty(fsm.Fsm.ReceivedEvents);
        Host.Frame(1f);
        Assert.Equal(new[] { "20Hp" }, fsm.Fsm.ReceivedEvents);
        Host.Frames(25, 1f);
        Assert.Equal(new[] { "20Hp", "0Hp" }, fsm.Fsm.ReceivedEvents);

        hp.DesHp();
        Assert.False(bar.activeSelf);
        // After DesHp a Timer tick leaves the slider at 64, one below the 65 maximum, so DesHp
        // refilled the bar before that tick.
        hp.Timer();
        Assert.Equal(64, slider.value);
    }

    [Fact]
    public void ScheduledEvent_SentOnceAfterDelay_PauseHoldsTheTimer()
    {
        GameObject go = new GameObject("Door");
        PlayMakerFSM fsm = go.AddComponent<PlayMakerFSM>();
        ShceduleTime schedule = go.AddComponent<ShceduleTime>();
        schedule.delay = 2;
        schedule.eventName = "Open";
        Host.Frame();
        // The schedule is started only after the start frame, and one second passes before the
        // pause.
        schedule.StartShcedule();
        Host.Frame(1f);
        schedule.PauseShcedule();
        // Five paused seconds add nothing toward the 2-second delay.
        Host.Frames(5, 1f);
        Assert.Empty(fsm.Fsm.ReceivedEvents);
        schedule.ResumeShcedule();
        Host.Frame(1f);
        // After resuming, the one remaining second plus five more pass the delay, and Open is
        // still received only once.
        Host.Frames(5, 1f);
        Assert.Equal(new[] { "Open" }, fsm.Fsm.ReceivedEvents);
    }

    [Fact]
    public void OffsetUV_MovesBySpeedTimesFrameTime_WrapsAbove1()
    {
        SXSpriteRendererOffsetUV scroll = new GameObject("Sky").AddComponent<SXSpriteRendererOffsetUV>();
        scroll.SetSpeedX(0.6f);
        scroll.SetSpeedY(-0.5f);
        // Two 1-second frames: x moves 0.6 twice to 1.2 and wraps to 0.2; y moves -0.5 twice to -1
        // and is left at -1.
        Host.Frame(1f);
        Host.Frame(1f);
        Vector2 offset = scroll.GetComponent<Renderer>().material.mainTextureOffset;
        Assert.Equal(0.2f, offset.x, 4);
        Assert.Equal(-1f, offset.y, 4);
    }

    [Fact]
    public void TextUnderLine_AddsAChildLineAsWideAsTheText()
    {
        GameObject go = new GameObject("Link");
        go.AddComponent<Text>().text = "hello world";
        go.AddComponent<TextUnderLine>();
        Host.Frame();
        Transform line = go.transform.GetChild(0);
        // hello world has 11 characters, so the line is 11 underscores; the stub's Text measures
        // 10 units per character.
        Assert.Equal("___________", line.GetComponent<Text>().text);
        Assert.False(line.GetComponent<Text>().raycastTarget);
        // The child line does not block raycasts and gets no TextUnderLine of its own, so it does
        // not add a line of its own.
        Assert.Null(line.GetComponent<TextUnderLine>());
        Assert.Equal(EventTriggerType.PointerEnter, Assert.Single(go.GetComponent<EventTrigger>().triggers).eventID);
    }

    [Fact]
    public void BroadcastEvent_ForwardsToItsFsm()
    {
        EXPlayMakerBroadcastEvent broadcast = Host.Prefab<EXPlayMakerBroadcastEvent>("Level/Broadcast");
        // The event is sent to the copy, and the FSM is read from the copy's own m_PlayMakerFSM
        // field.
        broadcast = Object.Instantiate(broadcast);
        broadcast.SendEvent("Win");
        Assert.Equal(new[] { "Win" }, Field<PlayMakerFSM>(broadcast, "m_PlayMakerFSM").Fsm.ReceivedEvents);
    }

    [Fact]
    public void StageTransition_MovesTheCameraToTheNextPointEvery7AndAHalfSeconds()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject stages = new GameObject("Stages");
        for (int i = 0; i < 3; i++)
        {
            new GameObject("Stage" + i).transform.SetParent(stages.transform);
            // Stage points at x, y of 0, 0, then 20, 5, then 40, 10; the camera keeps its z of
            // -10.
            stages.transform.GetChild(i).localPosition = new Vector3(20 * i, 5 * i, 0);
        }
        stages.AddComponent<EXStageTransitionOld>();
        Host.Frame();
        // At 7 seconds the camera has not moved; at 7.5 it reaches the second point.
        Host.Frame(7f);
        Assert.Equal(0, camera.transform.position.x);
        Host.Frame(0.5f);
        Assert.Equal(new Vector3(20, 5, -10), camera.transform.position);
        // Three more 7.5-second steps end on the third point, not back at the first, so the camera
        // stops at the last point instead of cycling.
        Host.Frames(3, 7.5f);
        Assert.Equal(new Vector3(40, 10, -10), camera.transform.position);
    }
}
