using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static MenuManager;

/// <summary>One test a job of the menu, through the scene as the example builds it.</summary>
public class MenuJobsTests : MenuTest
{
   [Fact]
   public void MenuOpensWithCarOneAndTheSavedProgress()
   {
      // A new GameData unlocks only index 0 of cars and levels, so only level 1 shows the unlock
      // sprite, and car 1 being owned shows start and hides buy.
      var menu = Open(new GameData { Coins = 750 }).menu;

      Assert.Equal("Car 1", menu.txt_nameOftheCar.text);
      Assert.Equal("1 / 15", menu.txt_CarNumber.text);
      Assert.Equal("2500", Price(menu));
      Assert.True(menu.startRaceBtn.activeSelf);
      Assert.False(menu.btnBuyCar.activeSelf);
      Assert.Equal("750", menu.txt_TotalCoins.text);
      Assert.Equal("sign in", menu.txt_SignInTxt.text);
      Assert.Same(menu.UnlockSprite, menu.levels[0].sprite);
      Assert.All(menu.levels[1..], level => Assert.Same(menu.lockSprite, level.sprite));
      Assert.True(IsOpen(menu.Modes_panel));
      Assert.False(IsOpen(menu.levelsPage));
   }

   [Fact]
   public void ButtonsNavigateThePagesAndFadeTheBackground()
   {
      var scene = Open();
      var menu = scene.menu;

      menu.BtnClicikEvents("OpenModes");
      Assert.False(IsOpen(menu.Title));
      menu.BtnClicikEvents("levelsOpen");
      Assert.True(IsOpen(menu.levelsPage));
      Assert.False(IsOpen(menu.Modes_panel));
      menu.BtnClicikEvents("LevelsToHlme");
      Assert.False(IsOpen(menu.levelsPage));
      Assert.True(IsOpen(menu.Modes_panel));

      menu.BtnClicikEvents("MenuToGarage");
      // At the stub's fixed sixtieth of a second, 60 frames are one second of fade, enough to
      // bring the background below half alpha.
      scene.Frames(60);
      Assert.True(IsOpen(menu.Garage));
      Assert.False(menu.raceBtn.interactable);
      Assert.True(menu.bgImage.color.a < 0.5f);
      Assert.True(menu.unlockAllCars.activeSelf);
      menu.BtnClicikEvents("GarageToBack");
      scene.Frames(1);
      Assert.False(IsOpen(menu.Garage));
      Assert.True(IsOpen(menu.Modes_panel));
      Assert.True(menu.raceBtn.interactable);
      Assert.Equal(1, menu.bgImage.color.a);

      menu.BtnClicikEvents("quickrace");
      Assert.Equal(CurrentState.QuickRace, menu.CheckTheState);
      Assert.True(IsOpen(menu.Garage));
      menu.BtnClicikEvents("EventPlay");
      Assert.True(NeverDestroy.isevent && NeverDestroy.isQuickRace);
      menu.BtnClicikEvents("modesToHome");
      Assert.False(IsOpen(menu.Modes_panel));
   }

   [Fact]
   public void PlayerVersusPlayerNeedsAThousandCoins()
   {
      var poor = Open(new GameData { Coins = 999 }).menu;
      // 999 is one short: the menu shows a toast and opens the packs instead, and loadedScene
      // keeps the stub's -1, so no scene was asked for.
      poor.BtnClicikEvents("playerVsPlayer");
      Assert.Contains("toast: Minimum cash 1000 required", log.ToString());
      Assert.True(IsOpen(poor.packs_panel));
      Assert.Equal(-1, SceneManager.loadedScene);

      // Exactly 1000 is enough, and the match loads build index 18, the last of the 19 scenes
      // MenuScene sets.
      Open(new GameData { Coins = 1000 }).menu.BtnClicikEvents("playerVsPlayer");
      Assert.Equal(18, SceneManager.loadedScene);
      Assert.True(NeverDestroy.isPlayerVsPlayer);
   }

   [Fact]
   public void OnlyAnUnlockedLevelOpensTheGarage()
   {
      var menu = Open().menu;

      // LevelClick counts from 0: index 3 is the fourth level, still locked, whose message names
      // Track 3; index 0 is unlocked in a new game.
      menu.LevelClick(3);
      Assert.Contains("You need to play Track 3 to unlock this stage", log.ToString());
      Assert.False(IsOpen(menu.Garage));

      menu.LevelClick(0);
      Assert.True(IsOpen(menu.Garage));
      Assert.Equal(CurrentState.LevelsToGarage, menu.CheckTheState);
      Assert.True(MenuCamRotaton.isCanRotate);
   }

   [Fact]
   public void RaceStartLoadsTheLevelOrARandomTrack()
   {
      var menu = Open().menu;
      menu.LevelClick(0);
      menu.LoadLevel();
      // Level index 0 loads build index 3. A quick race picks its scene at random, so 200 draws
      // check the range; InRange allows both 3 and 16.
      Assert.Equal(3, SceneManager.loadedScene);
      Assert.True(IsOpen(menu.loading_Page));
      Assert.False(IsOpen(menu.Garage));

      menu.BtnClicikEvents("quickrace");
      for (int i = 0; i < 200; i++)
      {
         menu.LoadLevel();
         Assert.InRange(SceneManager.loadedScene, 3, 16);
      }
   }

   [Fact]
   public void BrowsingShowsEachCarAndStopsAtTheEnds()
   {
      var menu = Open().menu;

      menu.PreviousCar();
      Assert.Equal("1 / 15", menu.txt_CarNumber.text);
      // PreviousCar at car 1 stayed put; from car 2, fourteen NextCar calls would pass car 15, and
      // the menu stops there.
      menu.NextCar();
      Assert.Equal("Car 2", menu.txt_nameOftheCar.text);
      Assert.Equal("2 / 15", menu.txt_CarNumber.text);
      Assert.Equal("4000", Price(menu));
      // The figures follow MenuScene's formulas: car 2 has 180 + 20 = 200 speed, 6000 + 400 = 6400
      // rpm, 300 + 50 = 350 torque and 2000 + 200 = 2200 brake; car 15 has 180 + 150 = 330 speed.
      Assert.Equal(new[] { "200", "6400", "350", "2200" }, Figures());
      for (int i = 0; i < 14; i++)
      {
         menu.NextCar();
      }
      Assert.Equal("15 / 15", menu.txt_CarNumber.text);
      Assert.Equal("Car 15", menu.txt_nameOftheCar.text);
      Assert.Equal("330", Figures()[0]);
   }

   static string[] Figures() => new[] { PowerTweening._inst.txt_speed, PowerTweening._inst.txt_rpm, PowerTweening._inst.txt_torque, PowerTweening._inst.txt_brake }.Select(t => t.text).ToArray();

   [Fact]
   public void BuyingACarTakesItsPriceOrOpensThePacks()
   {
      // presentCar counts from 1: with 3 the buy unlocks unlockCars[2]. Car 3 costs 15000, so
      // 15100 coins leave 100, too few for car 5, whose failed buy leaves the coins unchanged.
      presentCar = 3;
      var menu = Open(new GameData { Coins = 15100 }).menu;

      menu.BuyCar();
      Assert.True(GameDataHandler.Instance.GameData.unlockCars[2]);
      Assert.Equal("100", menu.txt_TotalCoins.text);
      Assert.True(menu.startRaceBtn.activeSelf);
      Assert.False(menu.btnBuyCar.activeSelf);

      menu.NextCar();
      menu.NextCar();
      menu.BuyCar();
      Assert.Contains("toast: Not enough cash", log.ToString());
      Assert.True(IsOpen(menu.packs_panel));
      Assert.False(GameDataHandler.Instance.GameData.unlockCars[4]);
      Assert.Equal(100, GameDataHandler.Instance.GameData.Coins);
   }

   [Fact]
   public void BuyingWithMoneyAsksBillingWhichAnswersUnpaid()
   {
      presentCar = 2;
      var menu = Open().menu;

      // The stub's billing never pays, so neither request unlocks car 2 and its buy-with-money
      // button stays shown.
      menu.BuyCarWithRealMoney();
      menu.unlockPurchase(5);
      Assert.Contains("purchase of product 10 asked; billing answers unpaid", log.ToString());
      Assert.Contains("purchase of product 5 asked", log.ToString());
      Assert.False(GameDataHandler.Instance.GameData.unlockCars[1]);
      Assert.True(menu.btnrealyCorencybuy.activeSelf);
      Assert.False(menu.startRaceBtn.activeSelf);
   }

   [Fact]
   public void PacksShowTheCoinsAndCloseBackToTheGarage()
   {
      var menu = Open(new GameData { Coins = 42 }).menu;
      menu.BtnClicikEvents("MenuToGarage");
      // Cleared by hand so the later assert proves PacksClose sets it again.
      MenuCamRotaton.isCanRotate = false;

      menu.OpenPacks();
      Assert.True(IsOpen(menu.packs_panel));
      Assert.Equal("42", BuyPacks.Instance.txt_Coins.text);
      menu.PacksClose();
      Assert.False(IsOpen(menu.packs_panel));
      Assert.True(IsOpen(menu.Garage));
      Assert.True(MenuCamRotaton.isCanRotate);
   }

   [Fact]
   public void StoreAndSettingsOpenAndClose()
   {
      var menu = Open(new GameData { Coins = 42 }).menu;

      menu.StoreClick();
      Assert.True(IsOpen(menu.Store_panel));
      Assert.Equal("42", BuyStore.Instance.txt_Coins.text);
      menu.StoreClose();
      Assert.False(IsOpen(menu.Store_panel));
      menu.SettingsClick();
      Assert.True(IsOpen(menu.Settings_panel));
      menu.SettignsClose();
      Assert.False(IsOpen(menu.Settings_panel));
   }

   [Fact]
   public void SoundCheckMutesAndUnmutes()
   {
      var menu = Open().menu;
      var source = SoundsManager._instance.audioSource;

      // Muting reaches the AudioSource, whose stub logs nothing while muted, so NextCar's click
      // leaves no "plays click" in the log.
      menu.SoundCheck();
      Assert.Equal("Sound off", menu.soundText.text);
      Assert.Same(menu.soundoffSprite, menu.SoundImage.sprite);
      Assert.True(source.mute);
      menu.NextCar();
      Assert.DoesNotContain("plays click", log.ToString());

      menu.SoundCheck();
      Assert.Equal("Sound on", menu.soundText.text);
      Assert.Same(menu.soundOnSprite, menu.SoundImage.sprite);
      Assert.False(source.mute);
   }

   [Fact]
   public void UnlockAllUnlocksEveryCarAndLevel()
   {
      // Car 5 starts locked, so the start and buy buttons show that UnlockAll also refreshed the
      // current car.
      presentCar = 5;
      var menu = Open().menu;

      menu.UnlockAll();
      Assert.All(GameDataHandler.Instance.GameData.unlockCars, Assert.True);
      Assert.All(GameDataHandler.Instance.GameData.unlockLevels, Assert.True);
      Assert.All(menu.levels, level => Assert.Same(menu.UnlockSprite, level.sprite));
      Assert.True(menu.startRaceBtn.activeSelf);
      Assert.False(menu.btnBuyCar.activeSelf);
      Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_9", log.ToString());
   }

   [Fact]
   public void TheEventOpensOnWednesdayAndCountsDownOtherDays()
   {
      // The first clock is a Wednesday morning, the second a Sunday noon; from that noon to the
      // start of Wednesday is 60 hours, shown unpadded as 60:0:0.
      var wednesday = Open(now: new DateTime(2026, 12, 16, 9, 0, 0)).menu;
      Assert.True(wednesday.eventButton.interactable);
      Assert.False(wednesday.txt_eventtime.gameObject.activeSelf);

      var scene = Open(now: new DateTime(2026, 12, 13, 12, 0, 0));
      var sunday = scene.menu;
      Assert.False(sunday.eventButton.interactable);
      Assert.True(sunday.txt_eventtime.gameObject.activeSelf);
      // Update goes to the menu alone: a full frame would let PluginManager's Update put the
      // machine's clock back into CurrentDateTime.
      sunday.SendMessage("Update");
      Assert.Equal("60:0:0", sunday.txt_eventtime.text);

      // The countdown ran out half an hour ago.
      scene.plugins.CurrentDateTime = new DateTime(2026, 12, 16, 0, 30, 0);
      sunday.SendMessage("Update");
      Assert.True(sunday.eventButton.interactable);
      Assert.False(sunday.txt_eventtime.gameObject.activeSelf);
      Assert.False(sunday.txt_startsIn.gameObject.activeSelf);
   }

   [Fact]
   public void AchievementsAndLeaderboardsReachTheGamesService()
   {
      var data = new GameData();
      data.unlockCars[2] = data.unlockCars[4] = true;
      var menu = Open(data).menu;
      // Owning cars at index 2 and 4 reports achievements 4 and 8 at 100 as the menu opens; 10
      // needs every car. The log builds up across Opens, so the check for 10's absence must come
      // before the second Open.
      Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_4 at 100", log.ToString());
      Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_8 at 100", log.ToString());
      Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_10", log.ToString());

      menu.PushLeaderboard("board", 500);
      menu.ShowAchivments();
      menu.ShowLeadeBoard();
      Assert.Contains("score 500 to board", log.ToString());
      Assert.Contains("achievements shown", log.ToString());
      Assert.Contains("leaderboard shown", log.ToString());

      Array.Fill(data.unlockCars, true);
      Open(data);
      Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_10", log.ToString());
   }

   [Fact]
   public void SignInShareMoreGamesPrivacyAndCashReachTheirStandIns()
   {
      var menu = Open().menu;

      menu.GoogleSign();
      Assert.True(GooglePlayGamesHandler.Instance.isSignIn);
      menu.facebookShare();
      menu.MoreGamesClick();
      menu.PrivacyPolocy();
      menu.GetMoreCash();
      Assert.Contains("Facebook SHARE", log.ToString());
      Assert.Contains("more games", log.ToString());
      Assert.Contains("open https://studio.example/privacypolicy.html", log.ToString());
      Assert.Contains("rewarded video 0 for Reward asked; no ad is available", log.ToString());
   }

   [Fact]
   public void TheGarageCameraOrbitsFasterWhileDraggedAndSnapsBack()
   {
      var scene = Open();
      var camera = scene.menuCamera;
      var start = camera.transform.position;

      scene.menu.BtnClicikEvents("MenuToGarage");
      // Ten idle frames must move the camera; ten more with the button held and Mouse X at 2 must
      // move it over twice as far and narrow the field of view from the default 60.
      scene.Frames(10);
      var idle = Distance(start, camera.transform.position);
      Assert.True(idle > 0);
      var before = camera.transform.position;
      scene.Frames(10, 2);
      Assert.True(Distance(before, camera.transform.position) > 2 * idle);
      Assert.True(camera.menuCam.fieldOfView < 60);

      scene.menu.BtnClicikEvents("GarageToBack");
      scene.Frames(1);
      // Compared as text, so the return must match to two decimals rather than exactly.
      Assert.Equal(start.ToString(), camera.transform.position.ToString());
   }

   static float Distance(Vector3 a, Vector3 b) => System.Numerics.Vector3.Distance(a, b);

   [Fact]
   public void GameDataSavedAtQuitIsThereAtTheNextStart()
   {
      presentCar = 3;
      // Car 3 costs 15000, so 20000 coins leave 5000; OnApplicationQuit writes GameData.json, and
      // the second Open, given no data, reads it back.
      var scene = Open(new GameData { Coins = 20000 });
      scene.menu.BuyCar();
      scene.Send("OnApplicationQuit");

      var menu = Open().menu;
      Assert.True(GameDataHandler.Instance.GameData.unlockCars[2]);
      Assert.Equal("5000", menu.txt_TotalCoins.text);
      Assert.True(menu.startRaceBtn.activeSelf);
   }
}
