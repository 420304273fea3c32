/*
 * Shows one achievement slot. A non-empty path loads that sprite from Resources and shows the
 * picture. A null or empty path clears the sprite and shows the placeholder object instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour
{
	[SerializeField]
	private Image m_Img = default;

    [SerializeField]
    private GameObject m_Pic = default;

    [SerializeField]
    private GameObject m_None = default;
    public void SetAchievementImage(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            m_Img.sprite = null;
            m_Pic.SetActive(false);
            m_None.SetActive(true);
        }
        else
        {
            m_Img.sprite = Resources.Load<Sprite>(path);
            m_Pic.SetActive(true);
            m_None.SetActive(false);
        }
    }
}
