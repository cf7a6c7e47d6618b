// Stand-in for the plug-in manager of the ad, billing, sign-in, analytics, sharing and pop-up
// services, which do not run here: each call prints what was asked and changes nothing else.
// Billing always answers unpaid, and no rewarded ad is ever available.
using System;
using UnityEngine;

public class PluginManager : MonoBehaviour
{
   public static PluginManager Instance;
   /// <summary>The date and time the event reads: the machine's clock, set at Awake and every frame.</summary>
   public DateTime CurrentDateTime;

   void Awake()
   {
      Instance = this;
      CurrentDateTime = DateTime.Now;
   }

   void Update()
   {
      CurrentDateTime = DateTime.Now;
   }

   public void GoogleSignIn()
   {
      GooglePlayGamesHandler.Instance.isSignIn = !GooglePlayGamesHandler.Instance.isSignIn;
      Log("signed " + (GooglePlayGamesHandler.Instance.isSignIn ? "in" : "out"));
   }

   public void FacebookLogin(FacebookHandler_CaltaVo.SignIn action) => Log("Facebook " + action);
   public void ShowRatePopUp(int level) => Log("rate pop-up asked at level " + level);
   public void ShowSharePopUp(int level) => Log("share pop-up asked at level " + level);
   public void SetReachedPage(AnalyticsHandler_CaltaVo.Page page) => Log("analytics page " + page);
   public void ShowToast(string message) => Log("toast: " + message);
   public void PurchaseProduct(int productIndex) => Log("purchase of product " + productIndex + " asked; billing answers unpaid");
   public void MoreGames() => Log("more games");
   public void ShowAcheivments() => Log("achievements shown");
   public void ShowLeaderboard() => Log("leaderboard shown");
   public void ShowRewardedVideoAd(int index, RewardType_CaltaVo rewardType) =>
      Log("rewarded video " + index + " for " + rewardType + " asked; no ad is available, no reward");

   static void Log(string what) => Debug.Log("PluginManager: " + what);
}
