using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class SXSpriteRendererOffsetUV : MonoBehaviour
{

    [SerializeField]
    private float m_SpeedX;

    [SerializeField]
    private float m_SpeedY;

    private Vector2 m_UVOffset = Vector2.zero;
    private Material m_Material;

    /// <summary>
    /// Reading .material gives this renderer its own material instance, so scrolling here does not
    /// move other objects that share the asset. OnDestroy destroys that instance.
    /// </summary>
    void Awake()
    {
        m_Material = GetComponent<Renderer>().material;
    }

    void OnDestroy()
    {
        Destroy(m_Material);
    }

    void Update()
    {
        // The offset advances by speed times frame time, so the scroll rate in UV units per second
        // does not depend on frame rate.
        m_UVOffset.Set(m_UVOffset.x + Time.deltaTime * m_SpeedX, m_UVOffset.y + Time.deltaTime * m_SpeedY);
        // Subtracting 1 keeps the offset near the 0 to 1 range, which a repeating texture shows
        // the same way; 1.03 becomes 0.03. Negative speeds are never wrapped.
        if (m_UVOffset.x > 1)
        {
            m_UVOffset.x = m_UVOffset.x - 1;
        }
        if (m_UVOffset.y > 1)
        {
            m_UVOffset.y = m_UVOffset.y - 1;
        }

        m_Material.mainTextureOffset = m_UVOffset;
    }

    public void SetSpeedX(float speed)
    {
        m_SpeedX = speed;
    }

    public void SetSpeedY(float speed)
    {
        m_SpeedY = speed;
    }
}
