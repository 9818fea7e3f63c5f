// Stand-in for the HOTween tween library (Holoville.HOTween), a Unity library no registry serves.
// Not its code: a plain replacement with the members the game calls. A tween runs on the
// engine's frames through HOTween's own updater object and completes once its duration has
// passed; it changes no property, since the game names none.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal Action onComplete;

        public TweenParms OnComplete(Action callback)
        {
            onComplete = callback;
            return this;
        }
    }

    public class Tweener
    {
        internal readonly float duration;
        internal readonly TweenParms parms;
        internal float elapsed;

        internal Tweener(float duration, TweenParms parms)
        {
            this.duration = duration;
            this.parms = parms;
        }
    }

    public static class HOTween
    {
        private static HOTweenUpdater _updater;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (!_updater)
            {
                var go = new GameObject("HOTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _updater = go.AddComponent<HOTweenUpdater>();
            }
            var tween = new Tweener(duration, parms);
            _updater.tweens.Add(tween);
            return tween;
        }
    }

    internal class HOTweenUpdater : MonoBehaviour
    {
        internal readonly List<Tweener> tweens = new List<Tweener>();

        private void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                t.elapsed += Time.deltaTime;
                if (t.elapsed >= t.duration)
                {
                    tweens.Remove(t);
                    if (t.parms.onComplete != null)
                        t.parms.onComplete();
                }
            }
        }
    }
}
