/*
 * Plays one clip from the list, picked by the shared video index, and loads a return scene when
 * playback nears its last frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;


public class VideoControl : MonoBehaviour
{
	public List<VideoClip> videoClips = new List<VideoClip>();
	public VideoPlayer videoPlayer;
	public int lastSceneIndex;
	public float timeLength;
	public int clipIndex;
	public float timer;
	public float waitTime = 0.1f;
	public bool couldPlay;
	public string clipName;
	public bool isStart = true;

	void Awake()
	{
		videoPlayer.targetTexture.Release();
		clipIndex = 0;
		videoPlayer.clip = videoClips[clipIndex];
		// An index outside the list keeps clip 0, e.g. index 5 with 3 clips.
		if (ManagerControl.videoIndex >= 0 && ManagerControl.videoIndex < videoClips.Count)
		{
			videoPlayer.clip = videoClips[ManagerControl.videoIndex];
		}
		videoPlayer.Play();
	}
	void Start()
	{

	}


	bool end;

	void Update()
	{
		if (isStart == true)
		{
			timer += Time.deltaTime;
			// Frame checks stay off until waitTime (0.1 s by default) has passed, and Play is
			// called again at that point.
			if (timer > waitTime)
			{
				isStart = false;
				couldPlay = true;
				videoPlayer.Play();
			}
		}

		if (!couldPlay) return;
		// Stops two frames before the end; the end flag lets the scene load run only once.
		if (videoPlayer.frame >= (long)(videoPlayer.frameCount - 2UL))
		{
			videoPlayer.Stop();
			if (end == false)
			{
				end = true;
				SceneManager.LoadScene(lastSceneIndex);
			}
		}
	}
}
