/*
 * Adds a long press to an NGUI button message. OnPress records when the press started. Once a
 * press lasts longer than durationThreshold, Update plays the AudioSource once and from then on
 * runs eventDelegates every frame until release, when the sound stops. Other NGUI events run the
 * delegates once when they match the chosen trigger. During each run the static current points at
 * this instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Executes the attached event delegates when the associated widget gets hovered over, clicked or held down.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message Extended")]
public class UIButtonMessageExtended : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick,
        OnDown
    }

    public static UIButtonMessageExtended current;
    public Trigger trigger = Trigger.OnPress;
    public AudioSource AudioSource;
    public List<EventDelegate> eventDelegates = new List<EventDelegate>();

    /// <summary>
    /// Seconds a press must last; with the default 1.0, repeating starts just over one second into
    /// the hold.
    /// </summary>
    public float durationThreshold = 1.0f;
    private bool mStarted = false;
    private bool isPointerDown = false;
    private bool longPressTriggered = false;
    private float timePressStarted;
    void Start()
    {
        if (!AudioSource)
        {
            AudioSource = GetComponent<AudioSource>();
        }
        mStarted = true;
    }

    /// <summary>
    /// After Start, re-enabling replays the current hover state, so a pointer already over the
    /// object fires OnMouseOver.
    /// </summary>
    void OnEnable () { if (mStarted) OnHover(UICamera.IsHighlighted(gameObject)); }
    void Update()
    {
        if (!AudioSource)
        {
            AudioSource = GetComponent<AudioSource>();
        }
        if (isPointerDown && !longPressTriggered)
        {
            // The check is strictly greater, so a hold of exactly durationThreshold has not
            // started yet.
            if (Time.time - timePressStarted > durationThreshold)
            {
                longPressTriggered = true;
                AudioSource.Play();
            }
        }
        // Runs on the frame the threshold is passed and on every later frame, so the delegates
        // execute once per frame for as long as the press is held.
        if (isPointerDown && longPressTriggered)
        {
            current = this;
            EventDelegate.Execute(eventDelegates);
            current = null;
        }
    }
    /// <summary>
    /// Only restarts the timer; isPointerDown is set by OnPress, not here.
    /// </summary>
    public void OnPointerDown()
    {
        timePressStarted = Time.time;
        longPressTriggered = false;
    }

    public void OnPointerUp()
    {
        isPointerDown = false;
    }

    public void OnPointerExit()
    {
        isPointerDown = false;
    }

    void OnHover (bool isOver)
    {
        if (enabled)
        {
            if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
            {
                current = this;
                EventDelegate.Execute(eventDelegates);
                current = null;
            }
        }
    }

    void OnPress (bool isPressed)
    {
        // Tracks the press even while disabled, but the timer reset below happens only when
        // enabled.
        isPointerDown = isPressed;
        if (enabled)
        {
            current = this;
            OnPointerDown();
            
            current = null;
            longPressTriggered = false;
            if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
            {
                current = this;
                EventDelegate.Execute(eventDelegates);
                current = null;
            }
        }

        // Every release stops the sound, even if it never started, so AudioSource must be non-null
        // here.
        if (isPressed == false)
        {
            AudioSource.Stop();
        }
       
    }

    void OnSelect (bool isSelected)
    {
        // A selection counts as hover only under the controller scheme, but a deselection always
        // calls OnHover(false).
        if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
            OnHover(isSelected);
    }

    void OnClick ()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            current = this;
            EventDelegate.Execute(eventDelegates);
            current = null;
        }
    }
    
    void OnDown ()
    {
        if (enabled && trigger == Trigger.OnDown)
        {
            current = this;
            EventDelegate.Execute(eventDelegates);
            current = null;
        }
    }

    void OnDoubleClick ()
    {
        if (enabled && trigger == Trigger.OnDoubleClick)
        {
            current = this;
            EventDelegate.Execute(eventDelegates);
            current = null;
        }
    }
}
