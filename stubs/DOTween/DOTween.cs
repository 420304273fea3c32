// Stand-in for the DOTween engine plug-in (DG.Tweening), not the real plug-in: no animation runs here;
// Play() sets the end value at once.
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutBack
    }

    public class Tweener
    {
        private readonly System.Action m_SetEnd;

        public Tweener(System.Action setEnd)
        {
            m_SetEnd = setEnd;
        }

        public Tweener SetEase(Ease ease)
        {
            return this;
        }

        public Tweener Play()
        {
            m_SetEnd();
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(() => target.localScale = endValue);
        }
    }
}
