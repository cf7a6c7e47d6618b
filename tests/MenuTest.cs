using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep state in statics, as they do across scenes, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the menu scene as the example builds it, in a data folder of the test's own, with the
/// state that scenes carry reset and what the scripts print kept in log.
/// </summary>
public abstract class MenuTest
{
   protected readonly StringWriter log = new StringWriter();

   protected MenuTest()
   {
      Console.SetOut(log);
      Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
      MenuManager.presentCar = 1;
      MenuCamRotaton.isCanRotate = false;
      NeverDestroy.currentLvl = 0;
      NeverDestroy.lvlCmpltToHome = NeverDestroy.lvlCmpltToLvls = false;
      NeverDestroy.isQuickRace = NeverDestroy.isPlayerVsPlayer = NeverDestroy.isevent = false;
      MyStaticVariables.iSoundStatus = 0;
      SceneManager.loadedScene = -1;
   }

   /// <summary>
   /// Awake, then Start, then one frame; data, when given, is the saved game that Awake loads, and
   /// now, when given, the date Start reads (then no frame is run, as a frame reads the clock).
   /// </summary>
   protected static MenuScene Open(GameData data = null, DateTime? now = null)
   {
      if (data != null)
      {
         File.WriteAllText(Path.Combine(Application.persistentDataPath, "GameData.json"), JsonUtility.ToJson(data));
      }
      var scene = new MenuScene();
      if (now == null)
      {
         scene.Open();
         return scene;
      }
      scene.Send("Awake");
      scene.plugins.CurrentDateTime = now.Value;
      scene.Send("Start");
      return scene;
   }

   protected static string Price(MenuManager menu) => menu.btnBuyCar.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text;

   protected static bool IsOpen(GameObject panel) => panel.transform.localScale.x == 1;
}
