/*
 * Passes any event name given to SendEvent on to the PlayMaker state machine assigned in the
 * inspector.
 */
using UnityEngine;

public class EXPlayMakerBroadcastEvent : MonoBehaviour
{
    [SerializeField]
    private PlayMakerFSM m_PlayMakerFSM;

    public void SendEvent(string eventName)
    {
        m_PlayMakerFSM.SendEvent(eventName);
    }
}
