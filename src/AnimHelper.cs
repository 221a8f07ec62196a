/*
 * Builds Unity AnimationEvents that call a named method with one int, string, float or object
 * argument, and attaches them to a clip either at time zero (AddAnimEvent) or at the clip's length
 * (AddAnimEventAtEnd). Each overload fills only the parameter field that matches its argument
 * type, so the receiving method must take that type.
 */
using System;
using UnityEngine;

public static class AnimHelper
{


    public static void AddAnimEvent(Animator animator, AnimationClip clip, String methodName, int param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.intParameter = param;
        // Time zero makes the event fire as soon as the clip starts playing.
        evt.time = 0.0f;
        // AddEvent changes the clip asset itself, so every Animator playing this clip gets the
        // event, and each call adds one more event.
        clip.AddEvent(evt);
    }

    public static void AddAnimEvent(Animator animator, AnimationClip clip, String methodName, string param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.stringParameter = param;
        evt.time = 0.0f;
        clip.AddEvent(evt);
    }

    public static void AddAnimEvent(Animator animator, AnimationClip clip, String methodName, float param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.floatParameter = param;
        evt.time = 0.0f;
        clip.AddEvent(evt);
    }

    public static void AddAnimEvent(Animator animator, AnimationClip clip, String methodName, UnityEngine.Object param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.objectReferenceParameter = param;
        evt.time = 0.0f;
        clip.AddEvent(evt);
    }

    public static void AddAnimEventAtEnd(Animator animator, AnimationClip clip, String methodName, int param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.intParameter = param;
        // Placing the event at clip.length fires it on the last frame, for example at 1.5 s in a
        // 1.5 s clip.
        evt.time = clip.length;
        clip.AddEvent(evt);
    }
    public static void AddAnimEventAtEnd(Animator animator, AnimationClip clip, String methodName, string param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.stringParameter = param;
        evt.time = clip.length;
        clip.AddEvent(evt);
    }
    public static void AddAnimEventAtEnd(Animator animator, AnimationClip clip, String methodName, float param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.floatParameter = param;
        evt.time = clip.length;
        clip.AddEvent(evt);
    }

    public static void AddAnimEventAtEnd(Animator animator, AnimationClip clip, String methodName, UnityEngine.Object param)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = methodName;
        evt.objectReferenceParameter = param;
        evt.time = clip.length;
        clip.AddEvent(evt);
    }




}
