/*
 * Fades an AudioSource to silence in a coroutine and then stops it; StartFadeOut runs a one-second
 * fade on this object's own AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioFadeOut : MonoBehaviour {

	

    public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime){
        float startVolume = audioSource.volume;

        while (audioSource.volume > 0){
            // Each frame removes startVolume × deltaTime / FadeTime, so the volume reaches zero
            // after about FadeTime seconds, whatever it started at.
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;

            yield return null;
        }

        audioSource.Stop();
        audioSource.volume = 0;
    }

    public void StartFadeOut(){
        StartCoroutine(FadeOut(transform.GetComponent<AudioSource>(), 1.0f));
    }
}
