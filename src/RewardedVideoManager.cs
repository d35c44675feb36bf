using System;
using System.Collections.Generic;
using UnityEngine;
using Z;

/// <summary>
/// Keeps the rewarded providers that have a video ready, shows one, and hands the game its reward
/// for a video watched to the end.
/// </summary>
public class RewardedVideoManager : MonoBehaviour
{
	/// <summary>
	/// Raised once for each finished video; never for a skip or a failure.
	/// </summary>
	public event Action RewardedVideoFinished;

	public AdsAdMobRewarded _AdMobRewarded;

	private List<RewardedAdsBehaviour> _LoadedVideos = new List<RewardedAdsBehaviour> ();

	void Awake ()
	{
		ZSettings settings = ZSettings.Instance;
		_AdMobRewarded = new AdsAdMobRewarded (settings.GetRewadedAdId (), settings.GetRewardedVideoId_iOS (), false);
		_AdMobRewarded._RewardedVideoManager = this;
	}

	public void AddIsLoaded (RewardedAdsBehaviour _provider)
	{
		Debug.Log ("[RewardedVideoManager] Video loaded");
		if (!_LoadedVideos.Contains (_provider))
			_LoadedVideos.Add (_provider);
	}

	/// <summary>
	/// With no video ready, asks for one, so that a later call can show it.
	/// </summary>
	public void ShowVideo ()
	{
		if (_LoadedVideos.Count > 0) {
			_LoadedVideos [0].ShowVideo ();
		} else {
			Debug.Log ("[RewardedVideoManager] No video ready, loading one");
			_AdMobRewarded.LoadVideo ();
		}
	}

	public void VideoStartedPlaying (RewardedAdsBehaviour _provider)
	{
		_LoadedVideos.Remove (_provider);
	}

	public void VideoFinishedPlaying (RewardedAdsBehaviour _provider)
	{
		_LoadedVideos.Remove (_provider);
		Debug.Log ("[RewardedVideoManager] Video finished, rewarding");
		if (RewardedVideoFinished != null)
			RewardedVideoFinished ();
	}

	public void VideoSkipped (RewardedAdsBehaviour _provider)
	{
		_LoadedVideos.Remove (_provider);
	}

	public void VideoFailedPlaying (RewardedAdsBehaviour _provider)
	{
		_LoadedVideos.Remove (_provider);
	}
}
