/*
 * Plays levels started from the menu with Play.Level and checks driving, the fuel, distance and
 * checkpoint counters, flip and pickup rewards, road pieces laid ahead, and what a loss saves,
 * shows and counts. Tests move or turn the car's transform directly, then run frames so the game's
 * own checks react. They read back labels, PlayerPrefs and the error log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
  /// <summary>
  /// Rotates about z by the given degrees on top of the current rotation.
  /// </summary>
  static void Turn(Component car, float degrees) { car.transform.rotation = Quaternion.Euler(0, 0, degrees) * car.transform.rotation; }

  /// <summary>
  /// Counts live objects whose names begin with the given text, so clones match too.
  /// </summary>
  static int Live(string name) { return Engine.Live().Count(g => g.name.StartsWith(name)); }

  [Fact]
  public void StartButtonLoadsTheChosenLevelWithGameMusic()
  {
    Play.Level();
    Assert.Equal(1, Application.loadedLevel);
    Assert.Equal("Game music", Play.Get<AudioSource>("SelectedCar").clip.name);
    Assert.NotNull(GameObject.Find("Vehicle1(Clone)"));
  }

  [Fact]
  public void CarDrivesWithItsUpgradesAndTheCameraFollows()
  {
    Play.Level(() => PlayerPrefs.SetInt("engine0", 5));
    var vehicle = Play.Car<Vehicle2D>();
    // Base 100 toward 200 by 0.06 + (0.1 - 0.06) / 10 × 5; tires and suspension fall from 100 toward 140.
    Assert.Equal(108, vehicle.torque, 3);
    // Here 0.06 + 0.004 × 5 = 0.08 of the 100 gap gives 108, and the top speed works out to 50.8 ×
    // 0.25 = 12.7.
    Assert.Equal(101.6 + 103.6, vehicle.tiltPower, 3);
    Assert.Equal((40 + 10.8) * 0.25, vehicle.maxSpeed, 3);
    // After 180 frames of gas the car must be past x 30, with the camera trailing it by at most
    // half a unit.
    Play.Do("press Gas", "run 180");
    float x = vehicle.transform.position.x;
    Assert.True(x > 30);
    Assert.InRange(Play.Get<CameraTracer>("MainCamera").transform.position.x, x - 0.5f, x);
    Play.Do("press Brake", "press Brake", "run 120");
    Assert.True(vehicle.transform.position.x < x);
  }

  [Fact]
  public void RunCountsDistancePaysCheckpointsAndBurnsFuel()
  {
    var run = Play.Level();
    // 60 frames burn 4 fuel, and the fuel bar's x scale equals the fuel left.
    float full = run.fuel;
    Play.Do("run 60");
    Assert.Equal(full - 4, run.fuel, 2);
    Assert.Equal(run.fuel, GameObject.Find("FuelObject").transform.localScale.x);
    Assert.Equal("0.0m / 200m", Play.Label("Count"));
    // Moving the car past the first checkpoint at 200 pays 20 coins, saves 400 as checkPoint1 and
    // makes 400 the counter's goal.
    run.transform.position = new Vector3(200.5f, 130.5f, 0);
    Play.Do("run 2");
    Assert.Equal("20", Play.Label("Money"));
    Assert.Equal(400f, PlayerPrefs.GetFloat("checkPoint1"));
    Assert.Equal("200.5m / 400m", Play.Label("Count"));
  }

  [Fact]
  public void FlipsPayEachWayAndResetOnLanding()
  {
    var run = Play.Level();
    Play.Do("run 1");
    Assert.True(Play.Car<Flips>().isGround);
    // Lifting the car 5 units takes it off the ground, so the turns below count in the air.
    run.transform.position = run.transform.position + new Vector3(0, 5, 0);
    Play.Do("run 1");
    // The steps turn 240° one way and then back; together they are expected to pay 100 coins.
    foreach (float step in new[] { -120f, -120f, 120f, 120f })
    {
      Turn(run, step);
      Play.Do("run 1");
    }
    Assert.Equal(100f, run.money);
    // After one more turn the car lands level; once it is airborne again, a single 120° turn must
    // pay nothing.
    Turn(run, 120);
    Play.Do("run 1");
    run.transform.position = run.transform.position - new Vector3(0, 5, 0);
    run.transform.rotation = Quaternion.identity;
    Play.Do("run 1");
    run.transform.position = run.transform.position + new Vector3(0, 5, 0);
    Play.Do("run 1");
    Turn(run, 120);
    Play.Do("run 1");
    Assert.Equal(100f, run.money);
  }

  [Fact]
  public void PickupsArePlacedAndPayOnce()
  {
    var run = Play.Level();
    // Flips are off so tilting cannot add coins to the money checked below.
    Play.Car<Flips>().enabled = false;
    var road = GameObject.Find("Road").transform;
    Assert.Equal("(62.5, 130.5, 0.0)", road.FindChild("Fuel(Clone)").position.ToString());
    Assert.Equal(1, Live("Tree(Clone)") + Live("Rock(Clone)"));
    Assert.Equal(1, Live("CoinGroup"));
    int coins = Engine.Live().Count(g => g.name == "Coin");
    // Body and back wheel reach this coin in the same step.
    GameObject.Find("Coin").transform.position = run.transform.position - new Vector3(1.5f, 0, 0);
    Play.Do("run 1");
    // Five coins for this one, paid once.
    Assert.Equal(5f, run.money);
    // Fuel is lowered to 30 so that passing the fuel pickup shows as a rise above 90.
    run.fuel = 30;
    Play.Do("press Gas", "run 380");
    Assert.Equal(0, Engine.Live().Count(g => g.name == "Coin"));
    Assert.Equal(coins * 5f, run.money);
    Assert.True(Play.Get<AudioSource>("Audiomoney").isPlaying);
    Assert.True(run.fuel > 90);
  }

  [Fact]
  public void NextRoadPieceIsLaidWhenTheCarReachesTheEnd()
  {
    Play.Level();
    // 480 frames of gas reach the end of the first piece, laying RoadA at x 115 and moving Index
    // to 1.
    Play.Do("press Gas", "run 480");
    Assert.Equal(115f, GameObject.Find("RoadA(Clone)").transform.position.x);
    Assert.Equal(1, Play.Get<LevelGenerate>("Generator").Index);
  }

  [Fact]
  public void PiecesFollowRoadIndexesAndWrap()
  {
    Play.Level();
    var generator = Play.Get<LevelGenerate>("Generator");
    string laid = "";
    for (int i = 0; i < 3; i++)
    {
      // Each Create lays the next piece 125 further along x: A, B, then A again, with Index back
      // at 1 after the wrap.
      generator.Create();
      laid += generator.spawnPoint.transform.parent.name + " " + generator.spawnPoint.transform.parent.position.x + "; ";
    }
    Assert.Equal("RoadA(Clone) 115; RoadB(Clone) 240; RoadA(Clone) 365; ", laid);
    Assert.Equal(1, generator.Index);
    // One frame later the first Road and the older RoadA clone are gone, leaving one of each.
    Play.Do("run 1");
    Assert.Null(GameObject.Find("Road"));
    Assert.Equal(1, Live("RoadA(Clone)"));
    Assert.Equal(1, Live("RoadB(Clone)"));
  }

  [Fact]
  public void RunEndsWhenTheFuelIsOutAndSavesCoinsAndBestDistance()
  {
    var run = Play.Level(() => { PlayerPrefs.SetFloat("money", 100); PlayerPrefs.SetFloat("level1", 10); });
    // The run goes on until the fuel is out; the coins earned are added to the seeded 100, the
    // best distance beats 10, and the lose screen brings a second banner.
    Play.Do("press Gas", "run 120", "press Gas", "run 1800");
    Assert.Equal("Out of fuel", Play.Label("LoseTitle"));
    Assert.Equal(0f, Time.timeScale);
    Assert.True(run.money > 0);
    Assert.Equal(100 + run.money, PlayerPrefs.GetFloat("money"));
    Assert.True(PlayerPrefs.GetFloat("level1") > 10);
    Assert.Equal(2, Play.Logged("AdmobAd.ShowBannerAd"));
  }

  [Fact]
  public void ShorterRunKeepsTheBestDistance()
  {
    var run = Play.Level(() => PlayerPrefs.SetFloat("level1", 1000));
    // Empty fuel ends the run on the next frame, and the shorter distance leaves the best at 1000.
    run.fuel = 0;
    Play.Do("run 1");
    Assert.Equal(1, Play.Logged("Lose: 1"));
    Assert.Equal(1000f, PlayerPrefs.GetFloat("level1"));
  }

  [Fact]
  public void FuelUpgradeRaisesMaxFuelAndEngineUpgradeDoesNot()
  {
    float plain = Play.Level().maxFuel;
    // 100 + 65 × (0.04 + 0.006 × 5)
    Assert.Equal(104.55, Play.Level(() => PlayerPrefs.SetInt("fuel0", 5)).maxFuel, 2);
    Assert.Equal(plain, Play.Level(() => PlayerPrefs.SetInt("engine0", 5)).maxFuel);
  }

  [Fact]
  public void InterstitialEveryIntervalLossesAndBannerOtherwise()
  {
    // With Lose at 3 and interval 5, the loss brings the count to 4 and shows only a banner; the
    // direct Lose() call reaches 5, shows the interstitial and resets Lose to 0.
    var run = Play.Level(() => PlayerPrefs.SetInt("Lose", 3));
    run.fuel = 0;
    Play.Do("run 1");
    Assert.Equal(2, Play.Logged("AdmobAd.ShowBannerAd"));
    Assert.Equal(0, Play.Logged("AdmobAd.ShowInterstitialAd"));
    Play.Get<ReklamaFinish>("LoseFrame").Lose();
    Assert.Equal(1, Play.Logged("AdmobAd.ShowInterstitialAd"));
    Assert.Equal(0, PlayerPrefs.GetInt("Lose"));
  }

  [Fact]
  public void SixteenthLossShowsThePopUpAndTheCountersGoOn()
  {
    // Lose2 counts on its own: at its sixteenth loss the pop-up shows and Lose2 returns to 0,
    // while Lose still rises by one.
    var run = Play.Level(() => { PlayerPrefs.SetInt("Lose2", 15); PlayerPrefs.SetInt("Lose", 1); });
    run.fuel = 0;
    Play.Do("run 1");
    Assert.Equal(1, Play.Logged("StartSession.showPopUp"));
    Assert.Equal(0, PlayerPrefs.GetInt("Lose2"));
    Assert.Equal(2, PlayerPrefs.GetInt("Lose"));
  }

  [Fact]
  public void LoseFrameButtonReturnsToTheMenuWithMenuMusic()
  {
    var run = Play.Level();
    run.fuel = 0;
    // Returning to the menu restores time scale 1 and the menu music, and leaves a single
    // SelectedCar object.
    Play.Do("run 1", "click Menu", "run 3");
    Assert.Equal(7, Application.loadedLevel);
    Assert.Equal(1f, Time.timeScale);
    Assert.Equal("Menu music", Play.Get<AudioSource>("SelectedCar").clip.name);
    Assert.Single(GameObject.FindGameObjectsWithTag("SelectedCar"));
  }
}
