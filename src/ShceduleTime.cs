/*
 * Starts a SXSchedule timer built with delay that sends eventName to this object's PlayMaker FSM.
 * Pause and resume find the timer by this handler and owner.
 */
using UnityEngine;

public class ShceduleTime : MonoBehaviour
{
    private PlayMakerFSM fsm;
    public float delay = 20;

    public string eventName;

	void Start () {
        fsm = GetComponent<PlayMakerFSM>();
	}

    public void StartShcedule()
    {
        SolsaVia.SXSchedule.SP.AddScheduleTimer(Handler, this, 0, delay,1,1000,false);
    }

    public void PauseShcedule()
    {
        SolsaVia.SXSchedule.SP.PauseShcedule(Handler, this);
    }

    public void ResumeShcedule()
    {
        SolsaVia.SXSchedule.SP.ResumeShcedule(Handler, this);
    }
    private void Handler(float dlt)
    {
        // With no FSM on the object, ticks do nothing.
        if (fsm!=null)
        {
            fsm.SendEvent(eventName);
        }

    }
}
