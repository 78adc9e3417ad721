// A plain stand-in for the maio ad SDK (Maio), not the SDK: the members that GameController
// calls. No ad is ever ready here, so CanShow answers false and Show plays nothing.
using System;

public static class Maio {
	public static event Action OnInitialized;
	public static event Action<string, bool> OnChangedCanShow;
	public static event Action<string> OnStartAd;
	public static event Action<string, int, bool, string> OnFinishedAd;
	public static event Action<string> OnClickedAd;
	public static event Action<string> OnClosedAd;
	public static event Action<string, string> OnFailed;

	/// <summary>
	/// mediaId is ignored here, while the maio SDK starts with it.
	/// </summary>
	public static void Start(string mediaId) {
		OnInitialized?.Invoke();
	}

	public static bool CanShow() {
		return false;
	}

	public static void Show() {
	}
}
