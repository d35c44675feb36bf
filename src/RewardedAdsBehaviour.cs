/*
 * Base class for rewarded-video providers. Configure stores the platform ids and the test flag,
 * then calls Init, which subclasses override to set up their SDK. Subclasses report playback
 * through the protected callbacks, each of which passes this instance to _RewardedVideoManager.
 * They also set VideoIsLoaded once a video is ready.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class RewardedAdsBehaviour : MonoBehaviour
{
	public bool _logEnabled = true;
	protected bool m_enableTestMode;
	protected string m_androidGameId = string.Empty;
	protected string m_iosGameId = string.Empty;
	protected bool m_Configued = false;

	private bool _VideoIsLoaded;
	public RewardedVideoManager _RewardedVideoManager;

	protected RewardedAdsBehaviour ()
	{
		
	}

	/// <summary>
	/// Runs Configure, and so Init, during construction.
	/// </summary>
	public RewardedAdsBehaviour (string _idAndroid, string _IdIOS, bool _testMode)
	{
		Debug.Log ("[AdsBehaviour] Constructor with parameters Called ");
		Configure (_idAndroid, _IdIOS, _testMode);
	}

	protected bool VideoIsLoaded {
		get {
			return _VideoIsLoaded;
		}

		// Only a true value is reported, through AddIsLoaded; setting false tells the manager
		// nothing. _RewardedVideoManager has to be assigned before the first load completes.
		set {
			_VideoIsLoaded = value;
			if (_VideoIsLoaded)
				_RewardedVideoManager.AddIsLoaded (this);
		}
	}

	public virtual void Configure (string _idAndroid, string _IdIOS, bool _testMode)
	{
		m_androidGameId = _idAndroid;
		m_iosGameId = _IdIOS;
		m_enableTestMode = _testMode;
		m_Configued = true;
		Init ();
	}

	protected virtual void Awake ()
	{
		
	}

	protected virtual void Init ()
	{
		
	}

	public bool IsVideoLoaded ()
	{
		return _VideoIsLoaded;
	}

	public virtual void LoadVideo ()
	{
		
	}

	#region Displaying
	public virtual void ShowVideo ()
	{
		
	}
	#endregion

	#region Callbacks
	protected void VideoStartedPlaying ()
	{
		print ("[RewardedAdsBehaviour]->VideoStartedPlaying");
		_RewardedVideoManager.VideoStartedPlaying (this);
	}

	protected void VideoFinishedPlaying ()
	{
		print ("[RewardedAdsBehaviour]->VideoFinishedPlaying");
		_RewardedVideoManager.VideoFinishedPlaying (this);
		
	}

	protected void VideoSkipped ()
	{
		print ("[RewardedAdsBehaviour]->VideoSkipped");
		_RewardedVideoManager.VideoSkipped (this);
	}

	protected void VideoFailedPlaying ()
	{
		print ("[RewardedAdsBehaviour]->VideoFailedPlaying");
		_RewardedVideoManager.VideoFailedPlaying (this);
	}

	#endregion
}
