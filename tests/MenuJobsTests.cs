using UnityEngine;
using Xunit;

/// <summary>One test a job of the menu, through the scene as the example builds it.</summary>
public class MenuJobsTests : MenuTest
{
   [Fact]
   public void MenuOpensWithCarOneAndTheSavedProgress()
   {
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
}
