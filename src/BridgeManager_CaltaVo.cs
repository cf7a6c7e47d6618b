using System;
using UnityEngine;

/// <summary>
/// Unlocks every car or every level in the game data, then refreshes the menu.
/// </summary>
public class BridgeManager_CaltaVo : MonoBehaviour
{
   public static BridgeManager_CaltaVo Instance;

   void Awake()
   {
      Instance = this;
   }

   public void UnlockAllCars()
   {
      Array.Fill(GameDataHandler.Instance.GameData.unlockCars, true);
      MenuManager.Instance.UnlockAllCarsGraphic();
   }

   public void UnlockAllLevels()
   {
      Array.Fill(GameDataHandler.Instance.GameData.unlockLevels, true);
      MenuManager.Instance.UnlockAllLevelesGraphic();
   }
}
