/*
 * Plays the VideoPlayer on this object and loads the MENU scene once the clip reaches its end.
 */
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine;

public class Intro : MonoBehaviour


{
    VideoPlayer m_VideoPlayer;


    // Use this for initialization
    void Awake()


    {
        m_VideoPlayer = GetComponent<VideoPlayer>();
        // Raised when playback reaches the end of the clip.
        m_VideoPlayer.loopPointReached += OnMovieFinished;
    }


    void OnMovieFinished(VideoPlayer player)


    {
        player.Stop();
        SceneManager.LoadScene("MENU");
    }


}
