/*
 * Plays the VideoPlayer on this object when StartVideo is called.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoStart : MonoBehaviour {


    private void StartVideo(){
        transform.GetComponent<VideoPlayer>().Play();
    }
    }
