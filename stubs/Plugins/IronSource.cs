// Stand-in of the ironSource ad SDK (an ad service, not rebuilt; no network). The agent keeps the
// user id, app key and ad units it is given. The one rule: showOfferwall always fails, as no
// offerwall is available here. Like the SDK, it reports back through IronSourceEvents on the next
// frame: onOfferwallShowFailedEvent, with code 1 before init ("not initialised") and code 2 after
// ("no offerwall available"). No other event is raised.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IronSource
{
	public static readonly IronSource Agent = new IronSource();

	public string UserId { get; private set; }
	public string AppKey { get; private set; }

	/// <summary>The ad units given to init; null until then.</summary>
	public string[] AdUnits { get; private set; }

	public void init(string appKey, params string[] adUnits)
	{
		AppKey = appKey;
		AdUnits = adUnits;
	}

	public void setUserId(string userId)
	{
		UserId = userId;
	}

	public void showOfferwall()
	{
		IronSourceError error = AdUnits == null
			? new IronSourceError(1, "The SDK is not initialised")
			: new IronSourceError(2, "No offerwall is available");
		IronSourceEvents.ShowFailedNextFrame(error);
	}

	/// <summary>There is no ad session to pause or resume here.</summary>
	public void onApplicationPause(bool isPaused)
	{
	}

	/// <summary>There is no native integration to check here.</summary>
	public void validateIntegration()
	{
	}
}

public static class IronSourceAdUnits
{
	public const string OFFERWALL = "offerwall";
}

public class IronSourceError(int code, string description)
{
	public int getCode()
	{
		return code;
	}

	public int getErrorCode()
	{
		return code;
	}

	public string getDescription()
	{
		return description;
	}
}

/// <summary>The SDK's event hooks, raised on the frame loop by a component on a shared object.</summary>
public class IronSourceEvents : MonoBehaviour
{
#pragma warning disable CS0067 // raised by the native SDK, which is not here
	public static event Action onOfferwallOpenedEvent;
	public static event Action onOfferwallClosedEvent;
	public static event Action<IronSourceError> onGetOfferwallCreditsFailedEvent;
	public static event Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
	public static event Action<bool> onOfferwallAvailableEvent;
#pragma warning restore CS0067
	public static event Action<IronSourceError> onOfferwallShowFailedEvent;

	static IronSourceEvents _instance;

	internal static void ShowFailedNextFrame(IronSourceError error)
	{
		if (!_instance)
		{
			GameObject go = new GameObject("IronSourceEvents");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<IronSourceEvents>();
		}
		_instance.StartCoroutine(ShowFailed(error));
	}

	static IEnumerator ShowFailed(IronSourceError error)
	{
		yield return null;
		onOfferwallShowFailedEvent?.Invoke(error);
	}
}
