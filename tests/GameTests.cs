/*
 * Exercises a whole run through the shared test driver: each test starts from fresh saved values
 * with Play.Open or Play.Game, sends taps, presses, tilts and waits, then reads the static
 * singletons (CarController, GameManager, UIManager, CameraPosition) and the scene list. The
 * Sounds and Sections helpers re-read the car's audio sources and the track heights at each call,
 * so they reflect the frame just run. Tests that drive far call Play.NoTraffic first, so random
 * spawns can't end the run before the checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Indexes follow the order of the AudioSource components on the current car, and the tests
    /// expect index 0 while coasting, 1 under gas and 2 under brake.
    /// </summary>
    static AudioSource[] Sounds
    {
        get { return CarController.instance.GetComponents<AudioSource>(); }
    }

    /// <summary>
    /// Heights of every Track-tagged object in ascending order, so First is the lowest section and
    /// Last the highest.
    /// </summary>
    static float[] Sections()
    {
        return Engine.sceneObjects.Where(o => o.tag == "Track").Select(o => o.transform.position.y).OrderBy(y => y).ToArray();
    }

    [Fact]
    public void AdButtonsRemoveTheBannerThenChangeScene()
    {
        // Each ad-linked button is expected to print the banner-removal line before its scene
        // change.
        Play.Open("acc=1");
        Assert.StartsWith("[ad] banner removed", Play.Do("tap GoShop"));
        Assert.Equal("Shop", Engine.scene);
        Assert.StartsWith("[ad] banner removed", Play.Do("tap PlayGameFromShop"));
        Assert.Equal("Game", Engine.scene);
        // Ending the run with traffic opens the game-over panel, whose GoMenu and Shop buttons are
        // tapped next.
        Play.Traffic();
        Assert.StartsWith("[ad] banner removed", Play.Do("tap GoMenu"));
        Assert.Equal("Menu", Engine.scene);
        Program.Tap("Play1");
        Play.Traffic();
        Program.Tap("Shop");
        Assert.Equal("Shop", Engine.scene);
    }

    [Fact]
    public void RunStartsWithTheSavedCarAndTheCameraBehind()
    {
        Play.Game("Cars=3");
        Program.Wait(0.5f);
        Assert.Equal("Car3(Clone)", CarController.instance.gameObject.name);
        Assert.True(Play.Shown("Left"));
        Assert.True(Sounds[0].isPlaying);
        Assert.False(AudioListener.pause);
        Vector3 camera = CameraPosition.instance.transform.position;
        Assert.Equal(0f, camera.x);
        // The camera is expected to sit 2.85 to 3 units above the car, centred on x and at z =
        // -10.
        Assert.InRange(camera.y - Play.Car.y, 2.85f, 3f);
        Assert.Equal(-10f, camera.z);
    }

    /// <summary>
    /// Cars=11 gives Car11, while Cars=12 gives Car0. acc=2 turns tilt on and hides the arrows, and
    /// acc=1 does the opposite.
    /// </summary>
    [Theory]
    [InlineData("acc=2;Cars=11", "Car11", false, true)]
    [InlineData("acc=1;Cars=12", "Car0", true, false)]
    public void SavedValuesPickTheCarAndTheControls(string prefs, string car, bool arrows, bool tilt)
    {
        Play.Open(prefs);
        Program.Tap("Play1");
        Assert.Equal(car + "(Clone)", CarController.instance.gameObject.name);
        Assert.Equal(arrows, Play.Shown("arrow"));
        Assert.Equal(tilt, GameManager.instance.accelereometer);
    }

    [Fact]
    public void CarDrivesUpSteersAndChangesSpeedWithItsSounds()
    {
        Play.Game();
        Play.NoTraffic();
        float y = Play.Car.y;
        Play.Do("press Right|wait 0.1");
        Assert.True(Play.Car.y > y);
        Assert.True(Play.Car.x > 0f);
        // Steering right is expected to tilt the car to 175°, and releasing it returns to 180°.
        Assert.Equal(175f, CarController.instance.transform.rotation.eulerAngles.z);
        Play.Do("release Right");
        Assert.Equal(180f, CarController.instance.transform.rotation.eulerAngles.z);

        Play.Do("press Gas|wait 1");
        Assert.True(CarController.instance.carSpeedUp > 0.15f);
        Assert.True(Sounds[1].isPlaying);
        Assert.False(Sounds[0].isPlaying);
        // Brake is pressed in the same command batch as gas is released, so the brake sound is
        // checked without a frame of coasting between them.
        Play.Do("release Gas|press Brake");
        Assert.True(Sounds[2].isPlaying);
        Play.Do("release Brake");
        Assert.True(Sounds[0].isPlaying);
        Assert.False(Sounds[2].isPlaying);
    }

    /// <summary>
    /// Rows in order: holding Left stops at the edge at x = -1.5, a tilt of 0.5 stops at +1.5, a
    /// tilt of -0.01 leaves the car at x = 0, two seconds of braking reach speed 0, and six seconds
    /// of coasting after gas settle back to 0.1.
    /// </summary>
    [Theory]
    [InlineData("press Left|wait 1", -1.5f, 0.1f)]
    [InlineData("tap Accelereometer|tilt 0.5|wait 1", 1.5f, 0.1f)]
    [InlineData("tap Accelereometer|tilt -0.01|wait 1", 0f, 0.1f)]
    [InlineData("press Brake|wait 2", 0f, 0f)]
    [InlineData("press Gas|wait 1|release Gas|wait 6", 0f, 0.1f)]
    public void SteeringStopsAtTheEdgeAndSpeedSettles(string commands, float x, float speed)
    {
        Play.Game();
        Play.NoTraffic();
        Play.Do(commands);
        float y = Play.Car.y;
        Program.Wait(0.1f);
        Assert.Equal(x, Play.Car.x, 3);
        Assert.Equal(180f, CarController.instance.transform.rotation.eulerAngles.z);
        Assert.Equal(speed, CarController.instance.carSpeedUp);
        // Over the 0.1 s wait the car is expected to climb 6 × speed, for example 0.6 units at
        // speed 0.1 and none at speed 0. Precision 3 compares to three decimals.
        Assert.Equal(y + 6 * speed, Play.Car.y, 3);
    }

    [Fact]
    public void OnlyTrafficEndsTheRunAndNotInTheSecondAfterARevive()
    {
        Play.Game();
        // Pushing against the left edge clears moveLeft but must not end the run; only the traffic
        // placed by Play.Traffic does.
        Play.Do("press Left|wait 0.5");
        Assert.False(GameManager.instance.moveLeft);
        Assert.False(Play.Shown("panelOver"));
        Play.Do("release Left");
        Play.Traffic();
        Assert.True(Play.Shown("panelOver"));

        // A revive gives a second in which traffic is ignored. After Wait(1f) the same contact
        // ends the run again.
        Play.Do("tap ShowRewardedAd");
        Play.Traffic();
        Assert.False(Play.Shown("panelOver"));
        Program.Wait(1f);
        Play.Traffic();
        Assert.True(Play.Shown("panelOver"));
    }

    [Fact]
    public void PassesAddTwoSectionsThriceThenOneElevenUnitsApartAndRemoveThePassed()
    {
        Play.Game();
        Play.NoTraffic();
        // Sections added per pass. Trace: x starts at 1, so passing -5.5 gives x = 3 and the top
        // section at 33, then 55 after passing 5.5, 77 after 16.5, 88 after 27.5 and 99 after
        // 38.5. Each pass also raises noDuplicate by one.
        int[] added = { 2, 2, 2, 1, 1 };
        int x = 1;
        for (int pass = 0; pass < added.Length; pass++)
        {
            Play.DriveTo(11 * pass - 5.5f);
            x += added[pass];
            Assert.Equal(pass + 1, GameManager.instance.noDuplicate);
            Assert.Equal(x, GameManager.instance.x);
            Assert.Equal(11f * x, Sections().Last());
            Assert.All(Sections(), y => Assert.Equal(0f, y % 11f));
        }
        // After five passes the start piece is gone and no section is left at or below y = 0.
        Assert.False(Play.Shown("StartPiece"));
        Assert.True(Sections().First() > 0f);
    }

    [Fact]
    public void NewSectionsStandOnTheBaseHeightOfPrefabsAwayFromXZero()
    {
        Play.Game();
        Play.NoTraffic();
        DuplicateTrack duplicate = Play.Find("DuplicateTrack").GetComponent<DuplicateTrack>();
        // Moving every prefab to x = 0.5 checks that new sections still land on multiples of 11,
        // giving 0, 11, 22 and 33 after the first pass.
        foreach (GameObject prefab in new[] { duplicate.track, duplicate.track2, duplicate.track3, duplicate.track4, duplicate.track5, duplicate.track6 })
            prefab.transform.position = new Vector3(0.5f, 0f, 0f);
        Play.DriveTo(-5.5f);
        Assert.Equal(new[] { 0f, 11f, 22f, 33f }, Sections());
    }

    [Fact]
    public void SpawnersSendTrafficAcrossAtComboSpeedUntilAWallRemovesIt()
    {
        Play.Game();
        // Braking keeps the car low while up to 150 frames run until a spawner has produced a
        // crossing car.
        Play.Do("press Brake");
        EnemyCarLeft traffic = null;
        for (int frame = 0; frame < 150 && traffic == null; frame++)
        {
            Engine.Frame();
            traffic = Engine.sceneObjects.Select(o => o.GetComponent<EnemyCarLeft>()).FirstOrDefault(c => c != null);
        }
        Assert.NotNull(traffic.transform.parent.GetComponent<RespawnCars>());
        Program.Wait(0.1f);
        // Trace: a comboMoney of 5 gives a speed of 4.5 + 0.5 = 5, and in 0.5 s the car should
        // cross 2.5 units, checked to two decimals.
        Assert.Equal(4.5f + GameManager.instance.comboMoney / 10f, traffic.speed);
        float x = traffic.transform.position.x;
        Program.Wait(0.5f);
        Assert.Equal(x + traffic.speed * 0.5f, traffic.transform.position.x, 2);
        Program.Wait(1.5f);
        // Unity's overloaded == reports a destroyed object as null, so this checks that a wall
        // removed the car within the next 1.5 s.
        Assert.True(traffic == null);
        Assert.True(Play.Shown("Section1"));
    }

    [Fact]
    public void SectionsPayTheComboFromTheSecondOnAndTheRunIsSaved()
    {
        Play.Game();
        Play.NoTraffic();
        // Money after reaching sections 0, 1 and 2: the first pays nothing, the second pays 1 and
        // the third pays 2 more, for 3 in total. Score and MaxScore both end at 2.
        int[] money = { 0, 1, 3 };
        for (int section = 0; section < money.Length; section++)
        {
            Play.DriveTo(11 * section);
            Assert.Equal(money[section], GameManager.instance.money);
        }
        Assert.Equal(3, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("MaxScore"));
        Assert.Equal("3", Play.Text("moneyText"));
        Assert.Equal("+3", Play.Text("addMoneyText"));
    }

    [Fact]
    public void PauseStopsCarTrafficAndSpawningUntilResume()
    {
        Play.Game();
        // A crossing car is placed far ahead at x = -3.5 so its x shows whether traffic movement
        // freezes during the pause.
        GameObject traffic = Object.Instantiate(Play.Find("RespawnCars").GetComponent<RespawnCars>().cars[0], new Vector3(-3.5f, 20f, 0f), Quaternion.identity);
        Play.Do("tap MergeCar");
        Assert.True(Play.Shown("panelPause"));
        Vector3 car = Play.Car;
        Vector3 crossing = traffic.transform.position;
        int count = Engine.sceneObjects.Count(o => o.tag == "CarEnemy");
        Program.Wait(3f);
        Assert.Equal(car.y, Play.Car.y);
        Assert.Equal(crossing.x, traffic.transform.position.x);
        Assert.Equal(count, Engine.sceneObjects.Count(o => o.tag == "CarEnemy"));
        Play.Do("tap Resume|wait 0.1");
        Assert.False(Play.Shown("panelPause"));
        Assert.True(Play.Car.y > car.y);
    }

    [Fact]
    public void TrafficEndsTheRunAndGameOverStartsANewOne()
    {
        Play.Game();
        Play.Traffic();
        Assert.True(Play.Shown("panelOver"));
        Assert.False(GameManager.instance.merge);
        // After the crash every car sound is stopped and the car stays still for a second.
        Assert.DoesNotContain(Sounds, sound => sound.isPlaying);
        float y = Play.Car.y;
        Program.Wait(1f);
        Assert.Equal(y, Play.Car.y);

        Assert.Contains("[ad] interstitial on screen", Play.Do("tap GameOver"));
        Assert.False(Play.Shown("panelOver"));
        Assert.True(UIManager.instance.gameOver);
        Assert.True(Play.Car.y < -7f);
    }

    [Fact]
    public void RevivedCarGoesOnAtBaseSpeedHalfTransparentForASecond()
    {
        Play.Game();
        // Braking first shows that the revive resets speed to the base 0.1 and does not keep the
        // slowed value.
        Play.Do("press Brake|wait 0.2|release Brake");
        Play.Traffic();
        Play.Do("tap ShowRewardedAd");
        Assert.False(Play.Shown("panelOver"));
        Assert.True(UIManager.instance.gameOver);
        Assert.True(GameManager.instance.merge);
        Assert.Equal(180f, CarController.instance.transform.rotation.eulerAngles.z);
        Assert.Equal(0.1f, CarController.instance.carSpeedUp);
        Assert.Equal(0.5f, CarController.instance.GetComponent<Renderer>().material.color.a);
        Assert.True(CarController.instance.GetComponent<Collider2D>().isTrigger);
        // Reviving through ShowRewardedAd leaves the ADs count at 0. The next test shows that the
        // car-shop video path increments it instead.
        Assert.Equal(0, PlayerPrefs.GetInt("ADs"));
        Program.Wait(1.1f);
        Assert.Equal(1f, CarController.instance.GetComponent<Renderer>().material.color.a);
        Assert.False(CarController.instance.GetComponent<Collider2D>().isTrigger);
    }

    [Fact]
    public void CarButtonsVideoCountsAnAdAndRevivesNothing()
    {
        Play.Game();
        Play.Traffic();
        // Called directly on the AD object, so only the counter changes and the game-over panel
        // stays open.
        Play.Find("AD").GetComponent<AD>().ShowRewardedAdCar();
        Assert.Equal(1, PlayerPrefs.GetInt("ADs"));
        Assert.True(Play.Shown("panelOver"));
        Assert.False(GameManager.instance.merge);
    }
}
