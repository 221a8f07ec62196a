// Replacement for Prime31's GoKitLite tween library: a small working tweener of position and
// scale with the calls the game's scripts make. Tweens advance with the frames and end exactly
// on their targets.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31.GoKitLite
{
    public enum EaseType
    {
        Linear,
        QuadOut,
        CircOut,
        BounceOut,
        BackIn,
        CubicIn
    }

    public class GoKitLite : MonoBehaviour
    {
        public enum TweenType
        {
            Position,
            Scale
        }

        static GoKitLite current;
        readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Made in the scene on first use.
        /// </summary>
        public static GoKitLite instance
        {
            get
            {
                if (current == null || current.gameObject.destroyed)
                    current = new GameObject("GoKitLite").AddComponent<GoKitLite>();
                return current;
            }
        }

        public Tween scaleTo(Transform trans, float duration, Vector3 targetScale)
        {
            return Add(new Tween(trans, TweenType.Scale, duration, targetScale, false));
        }

        public Tween positionTo(Transform trans, float duration, Vector3 targetPosition)
        {
            return Add(new Tween(trans, TweenType.Position, duration, targetPosition, false));
        }

        Tween Add(Tween tween)
        {
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.Tick(Time.deltaTime))
                {
                    tweens.Remove(tween);
                    if (tween.nextTween != null) tweens.Add(tween.nextTween);
                }
            }
        }
    }

    public class Tween
    {
        readonly Transform trans;
        readonly GoKitLite.TweenType type;
        readonly float duration;
        readonly bool isRelative;
        Vector3 start, target;
        EaseType ease;
        float delay, elapsed;
        bool begun;
        internal Tween nextTween;

        internal Tween(Transform trans, GoKitLite.TweenType type, float duration, Vector3 target, bool isRelative)
        {
            this.trans = trans;
            this.type = type;
            this.duration = duration;
            this.target = target;
            this.isRelative = isRelative;
        }

        public Tween setEaseType(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public Tween setDelay(float seconds)
        {
            delay = seconds;
            return this;
        }

        /// <summary>
        /// A tween of the same transform that starts when this one ends.
        /// </summary>
        public Tween next(GoKitLite.TweenType tweenType, float duration, Vector3 targetVector, bool isRelative = false)
        {
            nextTween = new Tween(trans, tweenType, duration, targetVector, isRelative);
            return nextTween;
        }

        Vector3 Value
        {
            get { return type == GoKitLite.TweenType.Position ? trans.position : trans.localScale; }
            set
            {
                if (type == GoKitLite.TweenType.Position) trans.position = value;
                else trans.localScale = value;
            }
        }

        /// <summary>
        /// Advances the tween; true once it stands on its target.
        /// </summary>
        internal bool Tick(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!begun)
            {
                begun = true;
                start = Value;
                if (isRelative) target = start + target;
            }
            float t = duration <= 0 ? 1 : (elapsed - delay) / duration;
            Value = t >= 1 ? target : start + (target - start) * Ease(ease, t);
            return t >= 1;
        }

        static float Ease(EaseType ease, float t)
        {
            switch (ease)
            {
                case EaseType.QuadOut: return -t * (t - 2);
                case EaseType.CircOut: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case EaseType.BackIn: return t * t * (2.70158f * t - 1.70158f);
                case EaseType.CubicIn: return t * t * t;
                case EaseType.BounceOut:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default: return t;
            }
        }
    }
}
