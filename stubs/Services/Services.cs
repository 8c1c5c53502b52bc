// Stand-ins for the ad, billing, analytics and sign-in SDKs. No ad is ever loaded or shown,
// billing always answers unpaid, analytics calls go to the log and nothing signs in.
using System;
using UnityEngine;

namespace OnePF
{
	// Billing: every purchase answers unpaid and credits nothing.
	public static class OpenIAB
	{
		/// <summary>The store's answer to a SKU; unpaid here.</summary>
		public static Func<string, bool> storeAnswer = sku => false;

		/// <summary>A paid answer is reported through OpenIABEventManager.purchaseSucceededEvent.</summary>
		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("OpenIAB: purchaseProduct " + sku);
			if (storeAnswer(sku))
				OpenIABEventManager.Succeeded(new Purchase { Sku = sku });
		}
	}

	public class Purchase
	{
		public string Sku { get; internal set; }
	}
}

// Billing's events: a purchase the store answered paid.
public static class OpenIABEventManager
{
	public static event Action<OnePF.Purchase> purchaseSucceededEvent;

	internal static void Succeeded(OnePF.Purchase purchase)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(purchase);
	}
}

namespace Chartboost
{
	// Ads: calls are logged; no ad is loaded or shown.
	public static class CBBinding
	{
		public static void init() { Debug.Log("Chartboost: init"); }
		public static void cacheInterstitial(string location) { Debug.Log("Chartboost: cacheInterstitial"); }
		public static void cacheMoreApps() { Debug.Log("Chartboost: cacheMoreApps"); }
		public static void showMoreApps() { Debug.Log("Chartboost: showMoreApps"); }
	}
}

// Ads: the banner's shown or hidden state is kept; no ad is loaded.
public class AdMobPluginDemoScript : MonoBehaviour
{
	public bool Shown;
	public void Show() { Shown = true; }
	public void Hide() { Shown = false; }
	public void LoadNew() { }
}

public class AdmobVNTIS_Banner_Advanced : MonoBehaviour
{
	bool m_visible;
	public bool isBannerVisible() { return m_visible; }
	public void showAdview() { m_visible = true; }
	public void hideAdview() { m_visible = false; }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public bool isInterstitialLoaded() { return false; }
	public void displayInterstitial() { }
	public void loadInterstitial() { Debug.Log("AdMob: loadInterstitial"); }
}

// Analytics: each call goes to the log.
public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void onStartSession(string apiKey) { Debug.Log("Flurry: onStartSession"); }
	public void logEvent(string eventName) { Debug.Log("Flurry: " + eventName); }
	public void onEndSession() { Debug.Log("Flurry: onEndSession"); }
}

namespace Facebook
{
	// Sign-in: the loader hands FB its component; nothing signs in.
	public interface IFacebook
	{
		bool IsLoggedIn { get; }
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
		public bool IsLoggedIn { get { return false; } }
	}

	public static class FBComponentFactory
	{
		public static T GetComponent<T>() where T : MonoBehaviour
		{
			GameObject holder = GameObject.Find("FacebookPlugin") ?? new GameObject("FacebookPlugin");
			return holder.GetComponent<T>() ?? holder.AddComponent<T>();
		}
	}

	public class FB
	{
		public static IFacebook facebook { get; private set; }

		public abstract class CompiledFacebookLoader : MonoBehaviour
		{
			protected abstract IFacebook fb { get; }

			void Start()
			{
				facebook = fb;
			}
		}
	}
}
