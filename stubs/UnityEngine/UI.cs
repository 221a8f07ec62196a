// Stand-in for Unity's UI (UnityEngine.UI), its events and the social platforms namespace:
// components that hold what a screen would show; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public readonly UnityEvent onClick = new UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in listeners) call();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// SocialManager imports this namespace and calls nothing in it.
    /// </summary>
    public interface ILeaderboard
    {
    }
}
