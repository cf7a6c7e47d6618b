using System;

/// <summary>
/// The player's saved progress. A new game owns the first car and the first level and no coins.
/// </summary>
[Serializable]
public class GameData
{
   public int Coins;
   public bool[] unlockCars = new bool[15];
   public bool[] unlockLevels = new bool[15];
   public bool iSQuickPlayEventPlayed;
   /// <summary>A JsonDateTime as JSON.</summary>
   public string LastQuickEventPlayedDate;

   public GameData()
   {
      unlockCars[0] = true;
      unlockLevels[0] = true;
   }
}
