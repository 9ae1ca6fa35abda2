/*
 * Checks the menu scene through Play: where a fresh start lands, how the built-in settings reach
 * tuning and labels, buying and upgrading cars and levels against the saved coin balance, and the
 * screen's panels, sound, store, ads and car creation. Each test starts the game afresh with
 * Play.Menu, often seeding PlayerPrefs first, then clicks and runs frames through Play.Do. It
 * reads back labels, saved values and live objects. A click is mostly followed by "run 1", so the
 * asserts see the frame after it.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
  [Fact]
  public void StartRoutesToTheMenu()
  {
    // One frame after a fresh start the game is expected on scene 7 with the Vehicles list up.
    Host.Start();
    Play.Do("run 1");
    Assert.Equal(7, Application.loadedLevel);
    Assert.NotNull(GameObject.Find("Vehicles"));
  }

  [Fact]
  public void BuiltInSettingsReachTuningAndButtons()
  {
    Play.Menu();
    var pc = Play.Get<ParamsController>("SelectedCar");
    // These values come from the built-in settings text (see SettingsTests.BuiltIn), so they check
    // that it fills ParamsController, StaticParams, the car buttons and the level buttons.
    Assert.Equal(200f, pc.carParams.motor);
    Assert.Equal(0.23f, pc.carParams.delta_motor[4]);
    Assert.Equal(5, StaticParams.interval);
    Assert.Equal("SUV", Play.Label("Car2Name"));
    Assert.Equal("5000", Play.Label("Car2Cost"));
    Assert.Equal("Duna", Play.Get<JSonserial>("Params").levelsButton[1].levelName.text);
    // The upgrade cost and coin pack labels are read only after Car1 is clicked.
    Play.Do("click Car1", "run 1");
    Assert.Equal("500", Play.Label("SuspensionCost"));
    Assert.Equal("10000", Play.Label("Pack4Count"));
  }
}

public class ShopTests
{
  [Fact]
  public void OwnedCarIsChosenWithItsUpgrades()
  {
    // engine0 is car 0's saved engine level; Car1 selects car 0 without buying and replaces
    // Vehicles with its upgrade screen.
    Play.Menu(() => PlayerPrefs.SetInt("engine0", 3));
    Play.Do("click Car1", "run 1");
    var sc = Play.Get<SelectedCar>("SelectedCar");
    Assert.Equal(0, sc.carIndex);
    Assert.Equal(3, sc.engine);
    Assert.Null(GameObject.Find("Vehicles"));
    // The label shows the stored level plus one, so 3 reads as 4/10.
    Assert.Equal("4/10", Play.Label("EngineLevel"));
  }

  [Fact]
  public void LockedCarIsBoughtOnlyWhenCoinsCoverIt()
  {
    // Car2 costs 5000 and its owned flag is car1, so being one coin short leaves the flag, the
    // balance and the lock unchanged.
    Play.Menu(() => PlayerPrefs.SetFloat("money", 4999));
    Play.Do("click Car2", "run 1");
    Assert.Equal(0, PlayerPrefs.GetInt("car1"));
    Assert.Equal(4999f, PlayerPrefs.GetFloat("money"));
    Assert.NotNull(GameObject.Find("Car2Lock"));
    // With 6000 the click pays 5000, leaving 1000, and sets car1; a further click on the now owned
    // car selects carIndex 1.
    PlayerPrefs.SetFloat("money", 6000);
    Play.Do("click Car2", "run 1");
    Assert.Equal(1, PlayerPrefs.GetInt("car1"));
    Assert.Equal(1000f, PlayerPrefs.GetFloat("money"));
    Assert.Null(GameObject.Find("Car2Lock"));
    Play.Do("click Car2", "run 1");
    Assert.Equal(1, Play.Get<SelectedCar>("SelectedCar").carIndex);
  }

  [Fact]
  public void OwnedLevelIsChosenWithTheRightHandButton()
  {
    // level1 holds the best distance for level 1, which its button shows.
    Play.Menu(() => PlayerPrefs.SetFloat("level1", 250));
    Play.Do("click Car1", "run 1", "click ToLevels", "run 1");
    Assert.Equal("Best: 250", Play.Label("Level1Best"));
    Play.Do("click Level1Go", "run 1");
    Assert.Equal(1, Play.Get<SelectedCar>("SelectedCar").levelIndex);
    Assert.NotNull(GameObject.Find("Start"));
  }

  [Fact]
  public void LockedLevelIsBoughtOnlyWhenCoinsCoverIt()
  {
    // The lock key is levellock2 and the price is 10000: 9999 buys nothing and no Go button
    // appears, while 10000 buys it and leaves 0.
    Play.Menu(() => PlayerPrefs.SetFloat("money", 9999));
    Play.Do("click Car1", "run 1", "click ToLevels", "run 1", "click Level2", "run 1");
    Assert.Equal(0, PlayerPrefs.GetInt("levellock2"));
    Assert.Null(GameObject.Find("Level2Go"));
    PlayerPrefs.SetFloat("money", 10000);
    Play.Do("click Level2", "run 1");
    Assert.Equal(1, PlayerPrefs.GetInt("levellock2"));
    Assert.Equal(0f, PlayerPrefs.GetFloat("money"));
    Play.Do("click Level2Go", "run 1");
    Assert.Equal(2, Play.Get<SelectedCar>("SelectedCar").levelIndex);
  }

  [Fact]
  public void UpgradePaysAndRaisesTheLevelWhenCoinsCoverIt()
  {
    Play.Menu(() => PlayerPrefs.SetFloat("money", 600));
    // Worked case: with 600 coins at engine level 0 the first upgrade costs 500, giving level 1
    // (shown as 2/10) and 100 left; the next costs 1000, which 100 cannot cover, so the second
    // click changes nothing.
    Play.Do("click Car1", "run 1", "click Engine", "run 1");
    Assert.Equal(1, PlayerPrefs.GetInt("engine0"));
    Assert.Equal(100f, PlayerPrefs.GetFloat("money"));
    Assert.Equal("2/10", Play.Label("EngineLevel"));
    Assert.Equal("1000", Play.Label("EngineCost"));
    Play.Do("click Engine", "run 1");
    Assert.Equal(1, PlayerPrefs.GetInt("engine0"));
    Assert.Equal(100f, PlayerPrefs.GetFloat("money"));
  }

  [Fact]
  public void UpgradesStopAtMax()
  {
    // From fuel level 8 one upgrade costs 2500 (10000 to 7500) and reaches 9, shown as Max; the
    // second click is refused at the top, not for lack of coins.
    Play.Menu(() => { PlayerPrefs.SetInt("fuel0", 8); PlayerPrefs.SetFloat("money", 10000); });
    Play.Do("click Car1", "run 1");
    Assert.Equal("9/10", Play.Label("FuelLevel"));
    Play.Do("click Fuel", "run 1", "click Fuel", "run 1");
    Assert.Equal(9, PlayerPrefs.GetInt("fuel0"));
    Assert.Equal(7500f, PlayerPrefs.GetFloat("money"));
    Assert.Equal("Max", Play.Label("FuelLevel"));
  }

  [Fact]
  public void BarsShowEachCarsUpgradeLevelAndFollowNewSettings()
  {
    Play.Menu(() => PlayerPrefs.SetInt("engine1", 4));
    Play.Do("click Car1", "run 1");
    var bar = GameObject.Find("Bar2engine").transform;
    // 28 × (delta + (max - delta) / 10 × (level + 1)), car 2: delta 0.09, max 0.15.
    Assert.Equal(28 * (0.09 + 0.006 * 5), bar.localScale.x, 3);
    // The mark sits at -28 × (1 - max), here -28 × 0.85 = -23.8.
    Assert.Equal(-28 * (1 - 0.15), GameObject.Find("Bar2engineMark").transform.localPosition.x, 3);
    var json = Play.Get<JSonserial>("Params");
    // Re-parsing with car 2's max_motor raised to 0.25, without saving, resizes the existing bar:
    // the step becomes (0.25 - 0.09) / 10 = 0.016.
    json.SerializateWithoutSave(SettingsTests.BuiltIn().Replace("\"max_motor\":[0.1,0.15", "\"max_motor\":[0.1,0.25"));
    Assert.Equal(28 * (0.09 + 0.016 * 5), bar.localScale.x, 3);
  }
}

public class ScreenTests
{
  [Fact]
  public void CoinBalanceIsShown()
  {
    Play.Menu(() => PlayerPrefs.SetFloat("money", 1234));
    Assert.Equal("1234", Play.Label("Coins"));
    // A balance changed with no click is shown after a single frame.
    PlayerPrefs.SetFloat("money", 99);
    Play.Do("run 1");
    Assert.Equal("99", Play.Label("Coins"));
  }

  [Fact]
  public void MenuMusicPlaysAndTheSoundButtonTurnsItOff()
  {
    // Only one frame runs before the sound button is disabled, so the music is checked with the
    // button inactive; enabling it and running a frame must keep the volume at 1 until the click
    // mutes it and stores Volume as 1.
    Play.Menu(frames: 1);
    var button = Play.Get<VolumeButton>("Volume");
    button.enabled = false;
    Play.Do("run 1");
    var music = Play.Get<AudioSource>("SelectedCar");
    Assert.Equal("Menu music", music.clip.name);
    Assert.True(music.isPlaying);
    Assert.Equal(1f, AudioListener.volume);
    button.enabled = true;
    Play.Do("run 1");
    Assert.Equal(1f, AudioListener.volume);
    Play.Do("click Volume");
    Assert.Equal(0f, AudioListener.volume);
    Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
  }

  [Fact]
  public void PanelsGoBackShowAndHide()
  {
    Play.Menu();
    var help = Play.Get<ShowHide>("Help").obj;
    Play.Do("click Help");
    Assert.Equal("Pick a car, upgrade it, pick a level and drive.", Play.Label("HelpText"));
    Play.Do("click HelpClose");
    Assert.False(help.activeSelf);
    // Closing puts the panel back at this exact y as well as hiding it.
    Assert.Equal(-1.888695f, help.transform.position.y);
    // No frame runs between these clicks, so UpgradesBack works in the same frame that Car1 opened
    // the upgrades.
    Play.Do("click Car1", "click UpgradesBack");
    Assert.NotNull(GameObject.Find("Vehicles"));
    Assert.Null(GameObject.Find("Upgrades"));
  }

  [Fact]
  public void CoinPackIsAskedOfTheStoreAndLeftUnpaid()
  {
    Play.Menu(() => PlayerPrefs.SetFloat("money", 50));
    Play.Do("click Pack2", "run 1");
    // Logged counts whole lines in the error log captured since Play.Menu; the store call is
    // logged as unpaid and the balance stays 50.
    Assert.Equal(1, Play.Logged("GoogleIAB.Purchase coins2: unpaid"));
    Assert.Equal("50", Play.Label("Coins"));
  }

  [Fact]
  public void BannerIsShownInTheMenuAndHiddenInLevels()
  {
    // Play.Level passes through the menu and then the level, so one show and one hide are
    // expected.
    Play.Level();
    Assert.Equal(1, Play.Logged("AdmobAd.ShowBannerAd"));
    Assert.Equal(1, Play.Logged("AdmobAd.HideBannerAd"));
  }

  [Fact]
  public void CreateCarMakesTheChosenCarUnderSelectedCar()
  {
    Play.Menu();
    var sc = Play.Get<SelectedCar>("SelectedCar");
    // SelectCar takes a zero-based index, so 2 makes Vehicle3; the test expects the car parented
    // to SelectedCar and at x -400, not the x of 5 passed in.
    sc.SelectCar(2);
    sc.CreateCar(new Vector3(5, 5, 0));
    Assert.Equal("Vehicle3(Clone)", sc.car.name);
    Assert.Same(sc.transform, sc.car.transform.parent);
    Assert.Equal(-400f, sc.car.transform.position.x);
  }
}
