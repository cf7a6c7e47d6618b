/*
 * Each case opens the menu scene through MenuTest.Open, sets a static flag, a state field or a
 * saved game, and then asserts which pages, buttons and dates the menu shows. A page counts as
 * open when its x scale is 1, which is what IsOpen checks. The base constructor resets the
 * statics, so every case starts on car 1, with no scene flags and no camera rotation.
 */
using System;
using UnityEngine;
using Xunit;
using static MenuManager;

/// <summary>The rules the menu's jobs rest on, a branch a case.</summary>
public class MenuRulesTests : MenuTest
{
   [Theory]
   [InlineData(nameof(NeverDestroy.lvlCmpltToHome), CurrentState.None, false)]
   [InlineData(nameof(NeverDestroy.isQuickRace), CurrentState.None, false)]
   [InlineData(nameof(NeverDestroy.lvlCmpltToLvls), CurrentState.chalangemode, true)]
   public void ThePreviousScenesFlagChoosesThePage(string flag, CurrentState state, bool levels)
   {
      // The flags are public static fields, so reflection finds them by name and reads and sets
      // them with a null target.
      var field = typeof(NeverDestroy).GetField(flag);
      field.SetValue(null, true);

      var menu = Open().menu;
      // Opening the scene is expected to clear the flag that chose the page.
      Assert.False((bool)field.GetValue(null));
      Assert.Equal(state, menu.CheckTheState);
      // The levels page and the modes panel are checked as opposites: exactly one of them opens.
      Assert.Equal(levels, IsOpen(menu.levelsPage));
      Assert.Equal(!levels, IsOpen(menu.Modes_panel));
   }

   [Theory]
   [InlineData(CurrentState.None, false, false, false)]
   [InlineData(CurrentState.QuickRace, true, true, false)]
   [InlineData(CurrentState.MenuToGarage, true, true, false)]
   [InlineData(CurrentState.LevelsToGarage, true, true, false)]
   [InlineData(CurrentState.chalangemode, true, false, true)]
   [InlineData(CurrentState.GarageToLevels, true, false, true)]
   public void EachStateFadesTheBackgroundAndPicksTheButtons(CurrentState state, bool faded, bool allCars, bool allLevels)
   {
      var scene = Open();
      scene.menu.CheckTheState = state;
      // The state is changed after Open, so one frame runs before the asserts, which check the
      // state's effects only after that frame.
      scene.Frames(1);

      // A faded background means its alpha is below 1; the Upgrade button is shown only when it is
      // not faded.
      Assert.Equal(faded, scene.menu.bgImage.color.a < 1);
      Assert.Equal(allCars, scene.menu.unlockAllCars.activeSelf);
      Assert.Equal(allLevels, scene.menu.unlockAllLevels.activeSelf);
      Assert.Equal(!faded, scene.menu.UpgradeBtn.activeSelf);
   }

   [Theory]
   [InlineData(StatesToPacks.None, false, false, false)]
   [InlineData(StatesToPacks.modes, true, false, false)]
   [InlineData(StatesToPacks.levels, false, true, false)]
   [InlineData(StatesToPacks.garage, false, false, true)]
   public void ClosingThePacksReturnsToThePageThatOpenedThem(StatesToPacks from, bool modes, bool levels, bool garage)
   {
      var menu = Open().menu;
      // The modes panel is shrunk first, so that when it is open afterwards, PacksClose must have
      // reopened it.
      menu.Modes_panel.transform.localScale = new Vector3(0, 0, 0);
      menu.stateOfpacks = from;

      menu.OpenPacks();
      menu.PacksClose();
      Assert.False(IsOpen(menu.packs_panel));
      Assert.Equal(modes, IsOpen(menu.Modes_panel));
      Assert.Equal(levels, IsOpen(menu.levelsPage));
      Assert.Equal(garage, IsOpen(menu.Garage));
      // Camera rotation comes back only when the garage is the page that reopens.
      Assert.Equal(garage, MenuCamRotaton.isCanRotate);
   }

   [Theory]
   [InlineData(CurrentState.LevelsToGarage, CurrentState.GarageToLevels, StatesToPacks.levels, true)]
   [InlineData(CurrentState.MenuToGarage, CurrentState.None, StatesToPacks.None, true)]
   [InlineData(CurrentState.QuickRace, CurrentState.None, StatesToPacks.None, true)]
   [InlineData(CurrentState.chalangemode, CurrentState.chalangemode, StatesToPacks.garage, false)]
   public void BackFromTheGarageFitsTheState(CurrentState state, CurrentState after, StatesToPacks packs, bool closes)
   {
      var menu = Open().menu;
      // The garage is opened through its button first, and the state is then overridden to set up
      // each case.
      menu.BtnClicikEvents("MenuToGarage");
      menu.CheckTheState = state;

      menu.BtnClicikEvents("GarageToBack");
      Assert.Equal(after, menu.CheckTheState);
      Assert.Equal(packs, menu.stateOfpacks);
      Assert.Equal(!closes, IsOpen(menu.Garage));
      Assert.Equal(!closes, MenuCamRotaton.isCanRotate);
      // Only LevelsToGarage returns to the levels page, and it sets the packs state to levels.
      Assert.Equal(state == CurrentState.LevelsToGarage, IsOpen(menu.levelsPage));
      // The modes panel opens when the garage closes for any other state; chalangemode keeps the
      // garage open.
      Assert.Equal(closes && state != CurrentState.LevelsToGarage, IsOpen(menu.Modes_panel));
      Assert.True(menu.raceBtn.interactable);
   }

   /// <summary>Days of December 2026: the 13th is a Sunday, the 16th a Wednesday, the 19th a Saturday.</summary>
   [Theory]
   [InlineData(13, 0, false, false, 16)]
   [InlineData(14, 0, false, false, 16)]
   [InlineData(15, 0, false, false, 16)]
   [InlineData(16, 0, true, false, 0)]
   [InlineData(17, 0, false, false, 19)]
   [InlineData(18, 0, false, false, 19)]
   [InlineData(19, 0, true, false, 0)]
   [InlineData(19, 19, false, true, 23)]
   [InlineData(16, 16, false, true, 19)]
   [InlineData(19, 16, true, false, 0)]
   [InlineData(13, 13, false, false, 16)]
   public void TheEventOpensOnWednesdayAndSaturdayUnlessPlayedThatDay(int today, int playedDay, bool open, bool stillPlayed, int nextEventDay)
   {
      var data = new GameData();
      if (playedDay > 0)
      {
         data.iSQuickPlayEventPlayed = true;
         // The played date is saved as JSON holding the ticks of 20:00 on that day.
         data.LastQuickEventPlayedDate = JsonUtility.ToJson(new JsonDateTime { value = new DateTime(2026, 12, playedDay, 20, 0, 0).Ticks });
      }
      // For example, the case with today 19 and played 16 is a Saturday after a Wednesday play, so
      // the event opens and the played flag is cleared.
      var menu = Open(data, new DateTime(2026, 12, today, 15, 30, 0)).menu;

      Assert.Equal(open, menu.eventButton.interactable);
      Assert.Equal(!open, menu.txt_eventtime.gameObject.activeSelf);
      Assert.Equal(stillPlayed, GameDataHandler.Instance.GameData.iSQuickPlayEventPlayed);
      // An open event leaves FutureEventDateTime at default; a closed one gives midnight of the
      // next Wednesday or Saturday.
      Assert.Equal(nextEventDay == 0 ? default : new DateTime(2026, 12, nextEventDay), menu.FutureEventDateTime);
   }

   [Theory]
   [InlineData(1, false, false, true, 0)]
   [InlineData(2, true, false, false, 1)]
   [InlineData(3, false, true, false, 0)]
   [InlineData(4, true, false, false, 2)]
   [InlineData(7, true, false, false, 3)]
   public void EachCarShowsItsBuyOrRaceButton(int car, bool withMoney, bool withCoins, bool race, int timer)
   {
      // The car is set before Open, because the scene reads it while it opens.
      presentCar = car;
      var menu = Open().menu;

      Assert.Equal(withMoney, menu.btnrealyCorencybuy.activeSelf);
      Assert.Equal(withCoins, menu.btnBuyCar.activeSelf);
      Assert.Equal(race, menu.startRaceBtn.activeSelf);
      if (timer > 0)
      {
         // The timer value selects which single timer object should be active: car 2 shows time1,
         // car 4 time2 and car 7 time3.
         Assert.Equal(new[] { timer == 1, timer == 2, timer == 3 },
                      new[] { menu.time1.activeSelf, menu.time2.activeSelf, menu.time3.activeSelf });
      }
   }
}
