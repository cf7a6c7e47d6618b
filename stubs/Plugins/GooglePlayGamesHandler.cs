// Stand-in for the games service's sign-in, achievements and leaderboards, which do not run here:
// each call prints what was asked.
using UnityEngine;

public class GooglePlayGamesHandler : MonoBehaviour
{
   public static GooglePlayGamesHandler Instance;
   public bool isSignIn;

   void Awake()
   {
      Instance = this;
   }

   public void ReportProgress(string id, double progress) => Debug.Log("GooglePlayGamesHandler: achievement " + id + " at " + progress);
   public void ReportScore(string id, long score) => Debug.Log("GooglePlayGamesHandler: score " + score + " to " + id);
}
