/*
 * Pulses a CanvasGroup's alpha for as long as its object stays active. FadeOut and FadeIn each
 * start a half-second fade and schedule the other one, so the two alternate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fader : MonoBehaviour
{
    public CanvasGroup UiElement;

    private void Start()
    {
        FadeOut();
    }

    public void FadeIn()
    {
        if(gameObject.activeSelf)
        {
            StartCoroutine(FadeCanvasGroup(UiElement, UiElement.alpha, 1, 0.5f));
            // The fade lasts 0.5 seconds, so FadeOut begins just as this fade finishes.
            Invoke("FadeOut",0.5f);

        }
    }

    public void FadeOut()
    {
        if(gameObject.activeSelf)
        {
            StartCoroutine(FadeCanvasGroup(UiElement, UiElement.alpha, 0, 0.5f));
            Invoke("FadeIn",0.5f);

        }
    }

    public IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 1)
    {
        float _timeStartedLerping = Time.time;
        float timeSinceStarted = Time.time - _timeStartedLerping;
        float percentageComplete = timeSinceStarted / lerpTime;

        while (true)
        {
            timeSinceStarted = Time.time - _timeStartedLerping;
            // For example, with lerpTime 0.5 and 0.25 seconds elapsed, this gives 0.5, so alpha
            // sits halfway between start and end.
            percentageComplete = timeSinceStarted / lerpTime;

            float currentValue = Mathf.Lerp(start, end, percentageComplete);

            cg.alpha = currentValue;

            // A fraction past 1 is clamped by Lerp, so the last step sets alpha to exactly end.
            if (percentageComplete >= 1) break;

            yield return new WaitForFixedUpdate();
        }
    }
}
