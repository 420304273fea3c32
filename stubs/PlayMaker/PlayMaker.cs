// Stand-in for the PlayMaker engine plug-in (PlayMakerFSM, HutongGames.PlayMaker), not the real plug-in:
// an FSM here runs no states; it keeps the events it received, in order, so a reader can see them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    public HutongGames.PlayMaker.Fsm Fsm { get; } = new HutongGames.PlayMaker.Fsm();

    public void SendEvent(string eventName)
    {
        Fsm.Event(eventName);
    }
}

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        public List<string> ReceivedEvents { get; } = new List<string>();

        public void Event(string eventName)
        {
            ReceivedEvents.Add(eventName);
        }
    }

    public abstract class FsmStateAction
    {
        public bool Finished { get; private set; }

        public virtual void OnEnter()
        {
        }

        public void Finish()
        {
            Finished = true;
        }
    }

    public class FsmInt
    {
        public int Value;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category)
        {
        }
    }
}
