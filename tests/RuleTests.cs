/*
 * Tests that boot the game through the statically imported Host helpers and check game rules on
 * live singletons. Each test begins with Start, and several then tap scene buttons, advance time
 * with Wait or Dodge, or search Said, a text log, for ad and store messages. Where Start(false)
 * follows some set-up, the assertions after it expect the earlier balances or purchases to still
 * be in place.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void LevelManager_FalseOnlyPeeksAtTheWrappedNeighbour()
    {
        Start();
        LevelManager lanes = LevelManager.instance;
        // With the current index at 0, lower is expected to wrap round to index 3 and upper to
        // give index 1, while passing false must leave the index at 0.
        Assert.Same(lanes.levels[3], lanes.GetLevelLower(false));
        Assert.Same(lanes.levels[1], lanes.GetLevelUpper(false));
        Assert.Equal(0, lanes.currentLevelIndex);
    }

    [Fact]
    public void Generator_ALaneGetsANewTrainOnlyWhenItsLastIsGoneOrPastTheLeftEdge()
    {
        Start();
        Scene.Tap("play");
        int shared = 0;
        Dodge(30, () =>
        {
            // A train that is no longer its lane's lastTrain means the lane has already spawned a
            // newer one, which is only allowed once this train's last car is at or past the left
            // edge, minus half the camera width.
            foreach (Train train in Trains.Select(t => t.GetComponent<Train>()).Where(t => LevelManager.instance.levels[Lane(t.gameObject)].lastTrain != t))
            {
                shared++;
                Assert.True(train.lastBody.position.x <= -CameraController.instance.WIDTH_HALF);
            }
        });
        // Keeps the test from passing vacuously: the dodge must have produced at least one
        // replaced train.
        Assert.True(shared > 0);
    }

    [Fact]
    public void Train_CarsStandInARowBehindTheHead_NoScoreOnceTheRiderIsDead()
    {
        Start();
        Scene.Tap("play");
        while (Trains.Count == 0) Wait(1 / 60f);
        foreach (Train train in Trains.Select(t => t.GetComponent<Train>()))
        {
            // Cars are checked left to right from the head's right edge. For a head at x 0 of
            // width 2 and a car of width 4, the car's centre must be at 1 + 2 = 3, and x then
            // moves on to 5.
            float x = train.position.x + train.sprite_width / 2;
            for (int i = 0; i < train.transform.childCount; i++)
            {
                TrainBody car = train.transform.GetChild(i).GetComponent<TrainBody>();
                Assert.Equal(x + car.sprite_width / 2, car.position.x, 3);
                Assert.Equal(train.position.y, car.position.y, 3);
                x += car.sprite_width;
            }
            // lastBody must be the final child, because that is the car the generator test reads.
            Assert.Same(train.transform.GetChild(train.transform.childCount - 1).GetComponent<TrainBody>(), train.lastBody);
        }
        RunUntilCrash();
        int score = ScoreManager.instance.GetScore();
        // After the crash, 8 time units pass so every train can leave, and the score must not
        // change meanwhile.
        Wait(8);
        Assert.Empty(Trains);
        Assert.Equal(score, ScoreManager.instance.GetScore());
    }

    [Fact]
    public void SocialManager_KeepsOnlyAHigherScore()
    {
        Start();
        SocialManager.instance.ReportScore(5);
        // The lower report must not overwrite 5, either in memory or in the "highscore" pref.
        SocialManager.instance.ReportScore(3);
        Assert.Equal(5, SocialManager.instance.m_highScore);
        Assert.Equal(5, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void SoomEvents_GetRandomItemDrawsUntilItFindsTheItemNotYetOwned()
    {
        Start();
        // Every good except tires6 is owned, so the random draw can only settle on tires6, and the
        // 100 coins are expected to be spent in full.
        foreach (string id in StoreInfo.Categories.SelectMany(c => c.GoodItemIds).Where(id => id != "tires6")) StoreInventory.GiveItem(id, 1);
        StoreInventory.GiveItem("coins", 100);
        Start(false);
        SoomEvents.instance.GetRandomItem();
        Assert.Equal(1, StoreInventory.GetItemBalance("tires6"));
        Assert.Equal(0, StoreInventory.GetItemBalance("coins"));
    }

    [Fact]
    public void Ads_WithNoAdsNoInterstitialOrVideoShowsButRewardVideosStillFetch()
    {
        Start();
        // Only the text logged after the before mark is searched, so earlier start-up messages
        // cannot affect the checks.
        Ads.instance.UpdateAds();
        int before = Said.Length;
        Ads.instance.LoadAd();
        for (int i = 0; i < 20; i++) Ads.instance.DisplayAd();
        string said = Said.Substring(before);
        Assert.Contains("reward video fetched", said);
        Assert.DoesNotContain("ads: video fetched", said);
        Assert.DoesNotContain("shown", said);
    }

    [Fact]
    public void Store_PaidNoAdsKeepsTheAdsAwayOnTheNextStart()
    {
        Start();
        // Marking the product as paid lets the no-ads tap complete its purchase.
        Market.Paid.Add(Soomla.Store.ProjectO.MotorItems.NO_ADS_LIFETIME_PRODUCT_ID);
        Scene.Tap("no-ads");
        Start(false);
        Assert.True(Ads.instance.no_ads);
        Assert.DoesNotContain("banner shown", Said);
    }

    [Fact]
    public void PlayerGear_SetSpriteRoutesANameToBikeHelmetOrTires()
    {
        Start();
        PlayerGear gear = Player.instance.GetPlayerGear();
        // Each name must reach its own renderer, and a tires name must reach both wheels.
        foreach (string name in new[] { "bike02_red", "helmet04", "tires3" }) gear.SetSprite(name);
        Assert.Equal("bike02_red", gear.bikeRenderer.sprite.name);
        Assert.Equal("helmet04", gear.helmetRenderer.sprite.name);
        Assert.Equal("tires3", gear.tireLRenderer.sprite.name);
        Assert.Equal("tires3", gear.tireRRenderer.sprite.name);
    }

    [Fact]
    public void MenuLinks_GiftComesAfterThe1st10thAnd30thRunOnly()
    {
        Start();
        GameObject gift = GUIManager.instance.giftButton.gameObject;
        for (int run = 1; run <= 31; run++)
        {
            MenuLinks.instance.PlayGame();
            MenuLinks.instance.EndGame();
            // The gift must show after runs 1, 10 and 30 only. It is hidden again on each pass, so
            // every run's check starts from an inactive button.
            Assert.Equal(run == 1 || run == 10 || run == 30, gift.activeSelf);
            gift.SetActive(false);
        }
    }
}
