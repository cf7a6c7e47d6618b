/*
 * Drives the main menu, showing and hiding panels by setting their scale to one or zero.
 * CheckTheState records which flow the player is in, and stateOfpacks records where closing the
 * packs panel should return. Start restores the state from NeverDestroy flags, opens the matching
 * panel through Home_main, loads car prefabs, paints level locks and works out the Wednesday and
 * Saturday quick-play event countdown. Browsing cars instantiates a menu car, hands its transform
 * to MenuCamRotaton for orbiting, and shows race, coin-buy or real-money buttons from the unlock
 * flags. Update fades the background and toggles the unlock buttons for the current state each
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour
{
  /// <summary>
  /// Update reads this every frame to pick the background fade and which unlock button to show.
  /// Home_main, GrageToBack and LoadLevel branch on it.
  /// </summary>
  public CurrentState CheckTheState;
   public enum CurrentState{None, QuickRace, chalangemode, playerVsPlayer, MenuToGarage, LevelsToGarage,GarageToLevels};

   /// <summary>
   /// PacksClose reads this to decide which panel to reopen after the packs panel closes. None
   /// reopens nothing.
   /// </summary>
   public StatesToPacks stateOfpacks;
   public enum StatesToPacks{None, modes, levels, garage };
   public Image bgImage;
   public GameObject Title,menu_Btns,levelsPage,Garage,loading_Page,Modes_panel,packs_panel,Store_panel,Settings_panel; 

   public Button raceBtn;
   public GameObject[] MenuCars; 
   public Transform MenucarInstansPos;
   public Text txt_nameOftheCar;
   private GameObject Car_main;
   public GameObject[] cars_v;
   public GameObject unlockAllCars;
   public GameObject unlockAllLevels;
   public GameObject UpgradeBtn;

   public Text txt_CarNumber;
   public Text soundText;
   public Sprite soundoffSprite;
   public Sprite soundOnSprite;
   public Image SoundImage;

   public GameObject startRaceBtn;
   public GameObject btnBuyCar;
   public GameObject time1, time2, time3;
   public GameObject btnrealyCorencybuy;

   public Sprite lockSprite;
   public Sprite UnlockSprite;
   public Text txt_TotalCoins;
   public Text txt_SignInTxt;

   public Text txt_startsIn;

   public Image[] levels;
   public static MenuManager Instance;

   /// <summary>
   /// Indexed by presentCar - 1, so car 3 costs costofCars[2] = 15000 coins. Its 15 entries match
   /// the 15 prefabs GetMainCars loads and the "/ 15" label.
   /// </summary>
   int[] costofCars = new int[15] {2500,4000,15000,8500,30000  // For All Car
                               , 45000,20000,70000,100000,125000     // For All Car
                                  ,150000,175000,225000,250000,300000                          
                                     };
    /// <summary>
    /// One-based number of the car on show, clamped to 1..MenuCars.Length. Being static, it keeps
    /// the last choice when the menu scene loads again, and Awake uses it to rebuild that car.
    /// </summary>
    public static int presentCar = 1;
   /// <summary>
   /// Alpha of bgImage. It fades toward 0 in the garage, level and quick-race states and jumps back
   /// to 1 in every other state.
   /// </summary>
   private float transparency = 1;

   public Text txt_eventtime;
   public Button eventButton;
   /// <summary>
   /// Midnight at the start of the next event day, computed in Start. If Start picks no branch it
   /// keeps its default value, the earliest possible DateTime.
   /// </summary>
   public DateTime FutureEventDateTime;


   /// <summary>
   /// SelectedCar_menu runs here, before Start, so the chosen car exists and
   /// MenuCamRotaton.vehiclePosition is set before any frame runs.
   /// </summary>
   void Awake()
    {
        SelectedCar_menu(presentCar); 
        Instance = this;
    }

   void Update()
   {
      // Each frame moves alpha a deltaTime fraction of the way to 0. At 60 fps alpha is about 0.36
      // after one second and keeps shrinking without quite reaching 0.
      if (CheckTheState == CurrentState.LevelsToGarage || CheckTheState == CurrentState.MenuToGarage || CheckTheState == CurrentState.QuickRace)
      {
         transparency = Mathf.Lerp(transparency, 0, Time.deltaTime);
         SetTransparency(transparency);
         UpgradeBtn.SetActive(false);
         unlockAllLevels.SetActive(false);
         unlockAllCars.SetActive(true);
      }
      else if (CheckTheState == CurrentState.chalangemode)
      {
         transparency = Mathf.Lerp(transparency, 0, Time.deltaTime);
         SetTransparency(transparency);
            UpgradeBtn.SetActive(false);
         unlockAllCars.SetActive(false);
         unlockAllLevels.SetActive(true);
      }
      else if (CheckTheState == CurrentState.GarageToLevels)
      {
         transparency = Mathf.Lerp(transparency, 0, Time.deltaTime);
         SetTransparency(transparency );
         UpgradeBtn.SetActive(false);
         unlockAllCars.SetActive(false);
         unlockAllLevels.SetActive(true);
      }
      else
      {
         // None and playerVsPlayer end up here, with a fully opaque background and the upgrade
         // button shown.
         transparency = 1;
         SetTransparency(transparency);
         unlockAllCars.SetActive(false);
         unlockAllLevels.SetActive(false);
         UpgradeBtn.SetActive(true);
      }

      // The event counts as started as soon as the whole time left is below zero.
      if((FutureEventDateTime - PluginManager.Instance.CurrentDateTime) < TimeSpan.Zero) 
      {
         // The check on interactable makes the button and text switch happen once, on the first
         // frame after the countdown passes zero.
         if(eventButton.interactable == false)
         { 
            eventButton.interactable = true;
            txt_eventtime.gameObject.SetActive(false);
            txt_startsIn.gameObject.SetActive(false);
         }
      }
      else
      {
         // Days * 24 plus Hours is added as integers before the first ":" turns the result into
         // text. So 1 day, 3 hours, 5 minutes and 9 seconds shows as "27:5:9", and minutes and
         // seconds are not padded with zeros.
         txt_eventtime.text = (FutureEventDateTime - PluginManager.Instance.CurrentDateTime).Hours +
                              (FutureEventDateTime - PluginManager.Instance.CurrentDateTime).Days * 24 +
                              ":"+ (FutureEventDateTime - PluginManager.Instance.CurrentDateTime).Minutes +
                              ":"+ (FutureEventDateTime - PluginManager.Instance.CurrentDateTime).Seconds;
      }
   }

   /// <summary>
   /// Color is a struct, so it is copied, given a new alpha and assigned back. RGB stays the same.
   /// </summary>
   void SetTransparency(float val)
   {
      Color color = bgImage.color;
      color.a = val;
      bgImage.color = color;
   }

   public void GoogleSign()
   {
      PluginManager.Instance.GoogleSignIn();
   }

   public void facebookShare()
   {
      if (PluginManager.Instance) 
      {
         PluginManager.Instance.FacebookLogin(FacebookHandler_CaltaVo.SignIn.SHARE);
      }
   }

    void Start()
    {
      if (GooglePlayGamesHandler.Instance.isSignIn) 
      {
         txt_SignInTxt.text = "sign out";
      }
      else 
      {
         txt_SignInTxt.text = "sign in";
      }
     

      // Both pop-ups get the level from NeverDestroy so PluginManager can decide whether to show
      // them.
      PluginManager.Instance.ShowRatePopUp(NeverDestroy.currentLvl);
      PluginManager.Instance.ShowSharePopUp(NeverDestroy.currentLvl);
      if (PluginManager.Instance)
      {
         PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Menu_Page);
      }
      // Resets the time scale to 1. Update's fades and MenuCamRotaton's easing scale with
      // Time.deltaTime, and they would stall if the scale were 0.
      Time.timeScale = 1.0f;

      // Only the first matching flag is handled, and it is cleared so it is not handled again on a
      // later visit. A return to the level list sets LevelsToGarage, which Home_main then turns
      // into the level page and challenge mode.
      if (NeverDestroy.lvlCmpltToHome)
      {
         CheckTheState = CurrentState.None;
         stateOfpacks = StatesToPacks.None;
         NeverDestroy.lvlCmpltToHome = false;
      }
      else if (NeverDestroy.isQuickRace || NeverDestroy.isPlayerVsPlayer || NeverDestroy.isevent)
      {
         CheckTheState = CurrentState.None;
         NeverDestroy.isQuickRace = false;
         NeverDestroy.isPlayerVsPlayer = false;
         NeverDestroy.isevent = false;
      }
      
      else if (NeverDestroy.lvlCmpltToLvls)
      {
         CheckTheState = CurrentState.LevelsToGarage;
         NeverDestroy.lvlCmpltToLvls = false;
      }
      
      // Home_main must run after the branch above, because it picks the panel from the state that
      // branch just set.
      Home_main();
        GetMainCars();
      checkLockStatusOfLevels();
      if (GameDataHandler.Instance)
      {
         txt_TotalCoins.text = GameDataHandler.Instance.GameData.Coins.ToString();
      }


      // Compares only the day-of-month of the stored JSON date with today's, and clears the played
      // flag when they differ so the event can be played again.
      if (GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed)
      {
         if(JsonUtility.FromJson<JsonDateTime>(GameDataHandler.Instance.GameData.LastQuickEventPlayedDate).Day !=
            PluginManager.Instance.CurrentDateTime.Day)
         {
            GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed =false;
         }
      }
      // Wednesday and Saturday are event days. The button stays enabled only until the event has
      // been played that day.
      if(PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Saturday || PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Wednesday)
      {
         if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null && GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed)
         {
            eventButton.interactable = false;
            txt_startsIn.gameObject.SetActive(true);
            txt_eventtime.gameObject.SetActive(true);
         }
         else if (PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Saturday || PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Wednesday)
         {
            if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null && !GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed)
            {
               eventButton.interactable = true;
               txt_eventtime.gameObject.SetActive(false);
               txt_startsIn.gameObject.SetActive(false);
            }
         }
      }
      else
      {
         if (GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed)
         {
            GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed = false;
         }
         eventButton.interactable = false;
         txt_startsIn.gameObject.SetActive(true);
         txt_eventtime.gameObject.SetActive(true);
      }



      // Finds the next Wednesday or Saturday and cuts it to 00:00 while keeping the DateTime kind.
      // Monday 15:30 plus 2 days gives Wednesday 00:00, a countdown of "32:30:0". On an event day
      // that has not been played yet, no branch matches, the value keeps its earliest-possible
      // default, the difference in Update is negative, and the button stays enabled.
      if(PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Sunday)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(3);
         FutureEventDateTime = new DateTime( FutureEventDateTime.Year,FutureEventDateTime.Month,FutureEventDateTime.Day, 0,0,0,0,
            FutureEventDateTime.Kind);
      }
      else if(PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Monday)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(2);
         FutureEventDateTime = new DateTime(FutureEventDateTime.Year, FutureEventDateTime.Month, FutureEventDateTime.Day, 0, 0, 0, 0,
            FutureEventDateTime.Kind);
      }
      else if (PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Tuesday)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(1);
         FutureEventDateTime = new DateTime(FutureEventDateTime.Year, FutureEventDateTime.Month, FutureEventDateTime.Day, 0, 0, 0, 0,
            FutureEventDateTime.Kind);
      }
      else if (PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Thursday)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(2);
         FutureEventDateTime = new DateTime(FutureEventDateTime.Year, FutureEventDateTime.Month, FutureEventDateTime.Day, 0, 0, 0, 0,
            FutureEventDateTime.Kind);
      }
      else if (PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Friday)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(1);
         FutureEventDateTime = new DateTime(FutureEventDateTime.Year, FutureEventDateTime.Month, FutureEventDateTime.Day, 0, 0, 0, 0,
            FutureEventDateTime.Kind);
      }
      else if (PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Saturday && GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(4);
         FutureEventDateTime = new DateTime(FutureEventDateTime.Year, FutureEventDateTime.Month, FutureEventDateTime.Day, 0, 0, 0, 0,
            FutureEventDateTime.Kind);
      }
      else if (PluginManager.Instance.CurrentDateTime.DayOfWeek == DayOfWeek.Wednesday && GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed)
      {
         FutureEventDateTime = PluginManager.Instance.CurrentDateTime.AddDays(3);
         FutureEventDateTime = new DateTime(FutureEventDateTime.Year, FutureEventDateTime.Month, FutureEventDateTime.Day, 0, 0, 0, 0,
            FutureEventDateTime.Kind);
      }

      // Cars at indexes 2 and 4 being unlocked report achievements 4 and 8. This is checked on
      // every Start.
      if (GameDataHandler.Instance &&  GameDataHandler.Instance.GameData.unlockCars[2])
      {
         AchivementUnlockingSystem(4);
      }
      if (GameDataHandler.Instance && GameDataHandler.Instance.GameData.unlockCars[4])
      {
         AchivementUnlockingSystem(8);
      }

      FinalAchivement();
   }

   /// <summary>
   /// Gives each level image the lock or unlock sprite from unlockLevels[i] and counts the unlocked
   /// levels. Achievement 9 is reported when the count reaches 15. The loop runs over
   /// levels.Length, so unlockLevels must have at least that many entries.
   /// </summary>
   void checkLockStatusOfLevels()
   {
      int Count = 0;
      for (int i = 0; i < levels.Length; i++)
      {
         if (GameDataHandler.Instance.GameData.unlockLevels[i])
         {
            levels[i].sprite = UnlockSprite;
         }
         else
         {
            levels[i].sprite = lockSprite;
         }

         if (GameDataHandler.Instance.GameData.unlockLevels[i])
         {
            Count++;
            if (Count == 15 && GameDataHandler.Instance.GameData.unlockLevels[i])
            {
               AchivementUnlockingSystem(9);
            }
         }
      }
   }

   /// <summary>
   /// Calls BuyPacks.Start so the pack content is set up again each time before the panel appears.
   /// </summary>
   public void OpenPacks()
   {
      BuyPacks.Instance.Start();
      SetScaleOne(packs_panel);
   }
   /// <summary>
   /// Closes the packs panel and reopens the panel stateOfpacks points to. Closing back to the
   /// garage also turns camera orbiting on again.
   /// </summary>
   public void PacksClose()
   {
      SetScaleZero(packs_panel);

      if (stateOfpacks == StatesToPacks.modes)
      {
         SetScaleOne(Modes_panel);
      }
      else if(stateOfpacks == StatesToPacks.levels)
      {
         SetScaleOne(levelsPage);
      }
      else if (stateOfpacks == StatesToPacks.garage)
      {
         SetScaleOne(Garage);
         MenuCamRotaton.isCanRotate = true;
      }
   }
   /// <summary>
   /// Loads the prefabs "Car 1" to "Car 15" from Resources into cars_v, where index i holds car i +
   /// 1. Specifications reads stats only from this array.
   /// </summary>
   void GetMainCars()
   {
      cars_v = new GameObject[15];
      for (int i =0; i< 15; i++)
      {
         cars_v[i] = Resources.Load("Car " + (i+1).ToString(), typeof(GameObject)) as GameObject;
      }
   }
   /// <summary>
   /// Clamping keeps presentCar in 1..MenuCars.Length with no wrap-around. At the last car it stays
   /// the same, and that car is destroyed and built again.
   /// </summary>
   public void NextCar()
    {
      SoundsManager._instance.PlaySound(0);
        Destroy(Car_main);
        presentCar++;
        presentCar = Mathf.Clamp(presentCar, 1, MenuCars.Length);
        SelectedCar_menu(presentCar);
      Specifications();
    }

    public void PreviousCar()
    {
      SoundsManager._instance.PlaySound(0);
        Destroy(Car_main);
        presentCar--;
        presentCar = Mathf.Clamp(presentCar, 1, MenuCars.Length);
        SelectedCar_menu(presentCar);
      Specifications();
   }
   /// <summary>
   /// Reads speed, RPM, engine torque and brake torque from the Resources prefab of the current
   /// car. GetMainCars must have run first, which Start makes sure of.
   /// </summary>
   void Specifications()
   {
      PowerTweening._inst.ViewOfSpecifiCation(cars_v[presentCar - 1].GetComponent<RCC_CarControllerV3>().maxspeed,
                                              cars_v[presentCar - 1].GetComponent<RCC_CarControllerV3>().maxEngineRPM,
                                              cars_v[presentCar - 1].GetComponent<RCC_CarControllerV3>().engineTorque,
                                              cars_v[presentCar - 1].GetComponent<RCC_CarControllerV3>().brakeTorque
                                           );
   }
    /// <summary>
    /// Instantiates only the MenuCars entry at index selectedNum - 1, names the label after it and
    /// makes its transform the orbit target of MenuCamRotaton. It then stores the car number in
    /// NeverDestroy and updates the buy or race buttons.
    /// </summary>
    void SelectedCar_menu(int selectedNum)
    {
        for(int i = 0; i < MenuCars.Length; i++)
      {
         if (i + 1 == selectedNum)
            {
                Car_main = Instantiate(MenuCars[i], MenucarInstansPos.position, MenucarInstansPos.rotation);
            txt_nameOftheCar.text = Car_main.name;
            MenuCamRotaton.vehiclePosition = Car_main.transform;
         }


      }
        
      txt_CarNumber.text = selectedNum.ToString() + " / 15";
      NeverDestroy.carnumberIs = presentCar;
      CheckLock_UnlockStatusOfcar(presentCar - 1);
    }
   /// <summary>
   /// Writes the coin price, then shows one of three button sets: race if the car is unlocked, the
   /// real-money button for cars at indexes 1, 3 and 6, otherwise the coin buy button. The buttons
   /// change only when GameDataHandler.Instance exists.
   /// </summary>
   void CheckLock_UnlockStatusOfcar(int indexofcar)
   {
      btnBuyCar.transform.GetChild(0).GetComponent<Text>().text = "" + costofCars[indexofcar] ;
      if (GameDataHandler.Instance)
      {
         if (GameDataHandler.Instance.GameData.unlockCars[indexofcar] == true)
         {
            Debug.Log("Car is Unlocked");
            startRaceBtn.gameObject.SetActive(true);
            btnBuyCar.gameObject.SetActive(false);
            btnrealyCorencybuy.gameObject.SetActive(false);
         }
         else if(indexofcar == 1 || indexofcar == 3 || indexofcar == 6)
         {
            
            btnrealyCorencybuy.gameObject.SetActive(true);
            startRaceBtn.SetActive(false);
            btnBuyCar.SetActive(false);
             
            // Each real-money car shows its own time object: index 1 uses time1, index 3 uses
            // time2 and index 6 uses time3.
            if(indexofcar == 1)
            {
               time1.SetActive(true);
               time2.SetActive(false);
               time3.SetActive(false);
            }
            else if(indexofcar == 3)
            {
               time1.SetActive(false);
               time2.SetActive(true);
               time3.SetActive(false);
            }
            else if(indexofcar == 6)
            {
               time1.SetActive(false);
               time2.SetActive(false);
               time3.SetActive(true);
            }
          
         }
         else
         {
            btnrealyCorencybuy.gameObject.SetActive(false);
            startRaceBtn.gameObject.SetActive(false);
            btnBuyCar.gameObject.SetActive(true);
         }
      }
   }

   //---------- Start Clicking Functions----------
   void GotoLevles()
   {
      CheckTheState = CurrentState.chalangemode;
      SetScaleZero(Modes_panel);
      SetScaleOne(levelsPage);
      stateOfpacks = StatesToPacks.levels;
   }
    /// <summary>
    /// Opens the panel that matches CheckTheState. A return from a level reopens the level page in
    /// challenge mode, a return from quick race or player-vs-player resets to None, and anything
    /// else shows the modes panel with the level page hidden.
    /// </summary>
    void Home_main()
    {
      if (CheckTheState == CurrentState.LevelsToGarage)
      {
         SetScaleZero(Modes_panel);
         SetScaleOne(levelsPage);
         CheckTheState = CurrentState.chalangemode;
      }
      else if (CheckTheState == CurrentState.QuickRace || CheckTheState == CurrentState.playerVsPlayer)
      {
         SetScaleOne(Modes_panel);
         CheckTheState = CurrentState.None;
      }
      else
      {
         SetScaleZero(levelsPage);
         SetScaleOne(Modes_panel);
      }      
    }
    /// <summary>
    /// Shows only the garage and lets MenuCamRotaton orbit the car.
    /// </summary>
    void OpenGarage()
    {
        SetScaleOne(Garage);
        SetScaleZero(levelsPage);
        SetScaleZero(Modes_panel);
      MenuCamRotaton.isCanRotate = true;
    }
    /// <summary>
    /// Leaves the garage for the place it was entered from. From a level it returns to the level
    /// page under GarageToLevels, and from the menu or quick race it goes home with the state
    /// reset. Any other state only re-enables the race button.
    /// </summary>
    void GrageToBack()
    {
      if (CheckTheState == CurrentState.LevelsToGarage)
      {
         stateOfpacks = StatesToPacks.levels;
         CheckTheState = CurrentState.GarageToLevels;
         SetScaleOne(levelsPage);
         SetScaleZero(Garage);
         MenuCamRotaton.isCanRotate = false;
      }
      else if (CheckTheState == CurrentState.MenuToGarage || CheckTheState == CurrentState.QuickRace)
      {
         stateOfpacks = StatesToPacks.None;
         CheckTheState = CurrentState.None;
         Home_main();
         SetScaleZero(Garage);
         MenuCamRotaton.isCanRotate = false;
      }
      raceBtn.interactable = true;
      
    }

   /// <summary>
   /// Hides only the title and marks modes as the panel the packs panel returns to.
   /// </summary>
   void GotoModes()
    {
      CheckTheState = CurrentState.None;  
      stateOfpacks = StatesToPacks.modes;
      SetScaleZero(Title);
    }
   void ModesToHome()
   {
      SetScaleZero(Modes_panel);
      stateOfpacks = StatesToPacks.None;
   }

    void LevelsToBack()
    {
      SetScaleZero(levelsPage);
      SetScaleOne(Modes_panel);
      CheckTheState = CurrentState.None;
      stateOfpacks = StatesToPacks.modes;
   }

   //---------- End Clicking Functions----------
   public void BtnClicikEvents(string btnNameis)
   {
      SoundsManager._instance.PlaySound(0);
      switch (btnNameis)
      {
         case "modesToHome":
            ModesToHome();
            break;
        case "OpenModes":
            GotoModes();
            break;
        case "levelsOpen":
            GotoLevles();
            break;
         case "LevelsToHlme":
            LevelsToBack();
            break;
         case "LevelsTonext":
            break;
        case "GarageToBack":
            GrageToBack();
            break;
        case "MenuToGarage":
         CheckTheState = CurrentState.MenuToGarage;
         stateOfpacks = StatesToPacks.garage;
         OpenGarage();
         raceBtn.interactable = false;
         break;
        case "quickrace":
            NeverDestroy.isQuickRace = true;
            CheckTheState = CurrentState.QuickRace;
            SetScaleZero(Modes_panel);
            SetScaleOne(Garage);
            MenuCamRotaton.isCanRotate = true;
            break;
        case "chalangeMode":
            GotoLevles();
            break;

        case "playerVsPlayer":
            // Needs at least 1000 coins but does not spend them here. It loads the last scene in
            // the build settings, and with fewer coins it shows a toast and the packs panel.
            if(GameDataHandler.Instance.GameData.Coins >= 1000)
            {
                NeverDestroy.isPlayerVsPlayer = true;
                CheckTheState = CurrentState.playerVsPlayer;
                SceneManager.LoadScene(SceneManager.sceneCountInBuildSettings - 1);
            }
            else
            {
                if (PluginManager.Instance)
                {
                    PluginManager.Instance.ShowToast("Minimum cash 1000 required to play multiplayer mode");
                }
                SetScaleOne(packs_panel);
            }
            break;
         // Enters the same flow as quick race, and also sets isevent.
         case "EventPlay":
            NeverDestroy.isevent = true;
            NeverDestroy.isQuickRace = true;
            CheckTheState = CurrentState.QuickRace;
            SetScaleZero(Modes_panel);
            SetScaleOne(Garage);
            MenuCamRotaton.isCanRotate = true;
            break;
         default:
            break;
      }   
   }
   

   /// <summary>
   /// Clears every mode flag so the run counts as a normal level, and saves lvl for LoadLevel. lvl
   /// indexes unlockLevels directly, so it must be within that array.
   /// </summary>
   public void LevelClick(int lvl)
   {
      NeverDestroy.isevent = false;
      NeverDestroy.isPlayerVsPlayer = false;
      NeverDestroy.isQuickRace = false;
      NeverDestroy.currentLvl = lvl;
      SoundsManager._instance.PlaySound(0);
      if (GameDataHandler.Instance.GameData.unlockLevels[lvl] == true)    
      {
         CheckTheState = CurrentState.LevelsToGarage;
         stateOfpacks = StatesToPacks.garage;
         OpenGarage();
         raceBtn.interactable = true;
      }
      
      else
      {
         if (PluginManager.Instance)
         {
            PluginManager.Instance.ShowToast(" You need to play Track " + lvl.ToString() + " to unlock this stage !!!");
         }
      }
   }
    /// <summary>
    /// Quick race loads a random build index from 3 to 16, because Random.Range with integers
    /// leaves out its upper bound. A level loads index currentLvl + 3, so level 0 opens scene 3.
    /// Only the level branch hides the garage and stops camera orbiting.
    /// </summary>
    public void LoadLevel()
    {
        if (CheckTheState == CurrentState.QuickRace)
        {
            SetScaleOne(loading_Page);
            stateOfpacks = StatesToPacks.None;
            LoadingBar._inst.LoadScene(UnityEngine.Random.Range(3, 17));
        }
        else
        {
            SetScaleZero(Garage);
            MenuCamRotaton.isCanRotate = false;
            SetScaleOne(loading_Page);
            stateOfpacks = StatesToPacks.None;
            LoadingBar._inst.LoadScene(NeverDestroy.currentLvl + 3);
        }
    }

   /// <summary>
   /// Hides a panel by scale alone, so the object stays active and its scripts keep running.
   /// </summary>
   void SetScaleZero(GameObject obj_pop)
   {
      obj_pop.transform.localScale = new Vector3(0, 0, 0);
   }
   void SetScaleOne(GameObject obj_pop)
   {
      obj_pop.transform.localScale = new Vector3(1, 1, 1);
   }

   /// <summary>
   /// Toggles iSoundStatus between 1 and 0. When it becomes 0 the label reads "Sound on" with the
   /// on sprite, and when it becomes 1 the label reads "Sound off". SetAudioSourceStatus then
   /// applies the new status.
   /// </summary>
   public void SoundCheck()
   {
      if (MyStaticVariables.iSoundStatus == 1)
      {
         MyStaticVariables.iSoundStatus = 0;
         soundText.text = "Sound on";
        SoundImage.sprite = soundOnSprite;
      }
      else
      {
         MyStaticVariables.iSoundStatus = 1;
         soundText.text = "Sound off";
        SoundImage.sprite = soundoffSprite;
         Debug.Log(MyStaticVariables.iSoundStatus + "  Sound Status");
      }
      SoundsManager._instance.SetAudioSourceStatus();
   }

   public void PrivacyPolocy()
   {
      Debug.Log("privacy polacy");
      Application.OpenURL("https://studio.example/privacypolicy.html");
   }
   public void MoreGamesClick()
   {
      PluginManager.Instance.MoreGames();
      Debug.Log("More GamesClick");
   }

   public void StoreClick()
   {
      SetScaleOne(Store_panel);
      BuyStore.Instance.Start();
   }
   public void SettingsClick()
   {
      SetScaleOne(Settings_panel);
   }

   public void SettignsClose()
   {
      SetScaleZero(Settings_panel);
   }
   public void StoreClose()
   {
      SetScaleZero(Store_panel);
   }
   /// <summary>
   /// Compares coins with the price of car presentCar before unlocking the car and taking the price
   /// away. If coins are short it shows a toast and opens the packs panel.
   /// </summary>
   public void BuyCar()
   {
      if (GameDataHandler.Instance.GameData.Coins >= costofCars[presentCar - 1])
      {
         if (GameDataHandler.Instance)
         {
            GameDataHandler.Instance.GameData.unlockCars[presentCar - 1] = true;
         }
         startRaceBtn.gameObject.SetActive(true);
         btnBuyCar.gameObject.SetActive(false);
         btnrealyCorencybuy.gameObject.SetActive(false);
         GameDataHandler.Instance.GameData.Coins = GameDataHandler.Instance.GameData.Coins - costofCars[presentCar - 1];
         txt_TotalCoins.text = "" + GameDataHandler.Instance.GameData.Coins;
      }
      else
      {
         if (PluginManager.Instance)
         {
            PluginManager.Instance.ShowToast("Not enough cash");
         }
         SetScaleOne(packs_panel);
      }
   }


   /// <summary>
   /// Maps the real-money cars at indexes 1, 3 and 6 to product 10, 11 and 12. For other cars
   /// nothing is bought.
   /// </summary>
   public void BuyCarWithRealMoney()
   {
      if(presentCar - 1 == 1)
      {
         if (PluginManager.Instance)
         {
            PluginManager.Instance.PurchaseProduct(10);
         }
         
      }
      else if (presentCar - 1 == 3)
      {
         if (PluginManager.Instance)
         {
            PluginManager.Instance.PurchaseProduct(11);
         }
      }
      else if (presentCar - 1 == 6)
      {
         if (PluginManager.Instance)
         {
            PluginManager.Instance.PurchaseProduct(12);
         }
      }


   }

   void BuytheCar()
   {
      startRaceBtn.gameObject.SetActive(true);
      btnBuyCar.gameObject.SetActive(false);
      btnrealyCorencybuy.gameObject.SetActive(false);
   }

   /// <summary>
   /// Switches the buttons only for the car on show. Other cars get their buttons updated when they
   /// are next selected through CheckLock_UnlockStatusOfcar.
   /// </summary>
   public void UnlockAllCarsGraphic()
   {
      startRaceBtn.SetActive(true);
      btnBuyCar.SetActive(false);
      btnrealyCorencybuy.SetActive(false);
   }
   /// <summary>
   /// Repaints the level sprites from the current unlockLevels flags.
   /// </summary>
   public void UnlockAllLevelesGraphic()
   {
      checkLockStatusOfLevels();
   }

   public void UnlockAll()
   {
      BridgeManager_CaltaVo.Instance.UnlockAllLevels();
      BridgeManager_CaltaVo.Instance.UnlockAllCars();
   }
   
   public void unlockPurchase(int index)
   {
      if (PluginManager.Instance)
      {
         PluginManager.Instance.PurchaseProduct(index);
      }
   }

   public void ShowAchivments()
   {
      PluginManager.Instance.ShowAcheivments();
   }
   public void ShowLeadeBoard()
   {
      PluginManager.Instance.ShowLeaderboard();
   }
   public void GetMoreCash()
   {
      if (PluginManager.Instance)
      {
         PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Reward);
      }
   }
   public void UnlockAchievment(string id)
   {
      GooglePlayGamesHandler.Instance.ReportProgress(id, 100);
   }
   public void PushLeaderboard(string id, long score)
   {
      GooglePlayGamesHandler.Instance.ReportScore(id, score);
   }

   static Dictionary<string, int> rp;
   /// <summary>
   /// Maps indexes 1 to 10 to achievement IDs and reports 100 percent progress through
   /// UnlockAchievment. Any other index does nothing.
   /// </summary>
   public void AchivementUnlockingSystem(int AchvivementIndex)
   {
      switch (AchvivementIndex)
      {
         case 1:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_1");
            break;
         case 2:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_2");
            break;
         case 3:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_3");
            break;
         case 4:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_4");
            break;
         case 5:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_5");
            break;
         case 6:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_6");
            break;
         case 7:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_7");
            break;
         case 8:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_8");
            break;
         case 9:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_9");
            break;
         case 10:
            UnlockAchievment("YOUR_ACHIEVEMENT_ID_10");
            break;
         default:
            break;
      }
   }
   
   /// <summary>
   /// Stops at the first locked car, so achievement 10 is reported only when cars 1 to 15 are all
   /// unlocked, on the loop's last pass.
   /// </summary>
   void FinalAchivement()
   {
      int Count = 0;

      for (int i =0; i < 15; i++)
      {
         if (GameDataHandler.Instance.GameData.unlockCars[i])
         {
            Count++;
            if(Count == 15)
            {
               AchivementUnlockingSystem(10);
            }
         }
         else
         {
            return;
         }
      }
   }

}
