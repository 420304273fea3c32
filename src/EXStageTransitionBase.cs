using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the camera from stage point to stage point (this object's children, in order), one every
/// m_Interval seconds, and stays on the last.
/// </summary>
public abstract class EXStageTransitionBase : MonoBehaviour
{
    protected float m_Interval;

    protected Camera m_Camera;

    protected List<Transform> m_StagePoints;

    protected int m_CurIndex;

    private float m_Time;

    private bool m_Moving;

    private void Start()
    {
        init();
    }

    protected virtual void init()
    {
        m_Camera = SolsaVia.SXDirector.SP.MainCamera;
        m_StagePoints = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            m_StagePoints.Add(transform.GetChild(i));
        }
        m_Interval = 5f;
    }

    private void Update()
    {
        if (!m_Moving)
        {
            m_Time += Time.deltaTime;
            if (m_Time < m_Interval || m_CurIndex + 1 >= m_StagePoints.Count)
            {
                return;
            }
            m_Time -= m_Interval;
            m_CurIndex++;
        }
        // A move may take several frames: transformLogic runs each frame until it says it is done.
        m_Moving = !transformLogic();
    }

    /// <summary>
    /// Moves towards the current stage point; true when the move is done.
    /// </summary>
    protected abstract bool transformLogic();

    protected void updateCamera()
    {
        Vector3 point = m_StagePoints[m_CurIndex].position;
        m_Camera.transform.position = new Vector3(point.x, point.y, m_Camera.transform.position.z);
    }
}
