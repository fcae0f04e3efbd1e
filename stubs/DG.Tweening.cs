// Stand-in for the DOTween tweening library (namespace DG.Tweening). A tween does not animate: it
// completes on the next frame (Host.RunFrame), setting its end value, then runs its OnComplete.
// This holds only the members the project's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InQuart
    }

    public enum ScrambleMode
    {
        None
    }

    public abstract class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        internal UnityEngine.Object target;
        internal Action finish;
        internal TweenCallback onComplete;
        private int frame;

        internal static T Start<T>(T tween, UnityEngine.Object target, Action finish) where T : Tween
        {
            tween.frame = Time.frameCount;
            tween.target = target;
            tween.finish = finish;
            running.Add(tween);
            return tween;
        }

        // Completes the tweens started before this frame; a tween whose target is gone is dropped.
        internal static void CompleteAll()
        {
            List<Tween> due = running.Where(t => t.frame < Time.frameCount).ToList();
            running.RemoveAll(t => due.Contains(t));
            foreach (Tween tween in due.Where(t => t.target != null && !t.target.destroyed))
            {
                try
                {
                    tween.finish();
                    if (tween.onComplete != null) tween.onComplete();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            return Tween.Start(new Tweener(), target, () => { });
        }

        // Drops the target's running tweens without completing them.
        public static int DOKill(this Component target)
        {
            return Tween.running.RemoveAll(t => t.target == target);
        }
    }

    // uGUI shortcuts.
    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Tween.Start(new Tweener(), target, () => target.color = WithAlpha(target.color, endValue));
        }

        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            return Tween.Start(new Tweener(), target, () => target.text = endValue);
        }

        private static Color WithAlpha(Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }
    }

    // DOTween Pro's animation component; it holds nothing here.
    public class DOTweenAnimation : MonoBehaviour
    {
    }
}
