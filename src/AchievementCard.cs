using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就弹窗 in the AchievementLayout prefab: each achievement reached shows its picture for a few seconds.
/// </summary>
public class AchievementCard : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Card;

    [SerializeField]
    private Image m_Img;

    private readonly float m_ShowTime = 3f;

    private float m_HideTime;

    private void Start()
    {
        m_Card.SetActive(false);
    }

    private void Update()
    {
        if (m_HideTime > 0 && Time.time >= m_HideTime)
        {
            m_Card.SetActive(false);
            m_HideTime = 0;
        }
        AchievementVo vo = SolsaVia.SXSingleton<AchievementMgr>.SP.GetAchievementVo();
        if (vo != null)
        {
            m_Img.sprite = Resources.Load<Sprite>(vo.Path);
            m_Card.SetActive(true);
            m_HideTime = Time.time + m_ShowTime;
        }
    }
}
