/*
 * Stage transition with a 7.5 interval, where each step only updates the camera and returns true.
 */
using UnityEngine;

public class EXStageTransitionOld : EXStageTransitionBase
{
    protected override void init()
    {
        base.init();
        m_Interval = 7.5f;
    }

    protected override bool transformLogic()
    {
        updateCamera();
        return true;
    }
}
