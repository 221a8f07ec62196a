/*
 * Plays the game end to end through Host. Each test starts the game on UnityEngine.Random seeded
 * with 7 and on a settings file that is either emptied or kept. It drives the game with taps,
 * swipes and timed waits, then checks what the scene holds, what the store counts and what was
 * printed to the captured console. The static properties read the state that the checks compare.
 * Host, the settings, the store and the singletons are all static, so each test begins with Start.
 * A test that needs earlier saves starts fresh, changes the saved state, then calls Start(false)
 * to relaunch on it.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

/// <summary>
/// One test a job of shared/JOBS.md, played through the scene's buttons, swipes and waits.
/// </summary>
public class JobTests
{
    static GUIManager Gui
    {
        get { return GUIManager.instance; }
    }

    static AudioSource Music
    {
        // The first AudioSource on the audio manager is treated as the music: the tests read its
        // clip and isPlaying.
        get { return AudioManager.instance.GetComponents<AudioSource>()[0]; }
    }

    static string Wears
    {
        get
        {
            // Gives the helmet, bike and left tire sprite names joined by spaces, for example
            // "helmet01 bike01_orange tires" on a fresh start. Tests split this on spaces to test
            // each slot.
            PlayerGear gear = Player.instance.GetPlayerGear();
            return gear.helmetRenderer.sprite.name + " " + gear.bikeRenderer.sprite.name + " " + gear.tireLRenderer.sprite.name;
        }
    }

    static string[] Backgrounds
    {
        // Reads each lane's background as the sprite on its first child's first child, in
        // LevelManager.levels order; a fresh start gives env4, env3, env2, env.
        get { return LevelManager.instance.levels.Select(l => l.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name).ToArray(); }
    }

    static bool Shows(int arrow)
    {
        // An arrow counts as hidden when its x scale is zero. BrowseGear uses index 0 as the
        // helmet's left arrow and 1 as its right arrow.
        return Gui.selButtons[arrow].localScale.x != 0;
    }

    /// <summary>
    /// A start on saved gear or coins, as an earlier start would have left them.
    /// </summary>
    static void StartOwning(params string[] items)
    {
        Start();
        // Each item is given once, except coins, which are given as 150, so one 100-coin purchase
        // leaves the 50 that BuyItem checks.
        foreach (string item in items) StoreInventory.GiveItem(item, item == "coins" ? 150 : 1);
        // Start(false) keeps the settings file, so this start begins on whatever the gifts above
        // saved.
        Start(false);
    }

    [Fact]
    public void Start_ShowsTheMenuLanesRiderMusicStarterGearCoinsAndBanner()
    {
        Start();
        List<Level> lanes = LevelManager.instance.levels;
        Assert.Equal(new[] { "env4", "env3", "env2", "env" }, Backgrounds);
        // Lane heights rise strictly from index 0 to 3, and the rider begins on lane 0's jump
        // point.
        Assert.True(lanes[0].position.y < lanes[1].position.y && lanes[1].position.y < lanes[2].position.y && lanes[2].position.y < lanes[3].position.y);
        Assert.Equal(lanes[0].JumpPoint, Player.instance.position);
        Assert.Equal("Begin", Scene.Screen);
        Assert.True(Music.isPlaying && Music.clip.name == "main");
        Assert.Equal("sound_on", Gui.audioButton.sprite.name);
        Assert.Equal("helmet01 bike01_orange tires", Wears);
        Assert.True(StoreInventory.IsVirtualGoodEquipped("helmet01") && StoreInventory.IsVirtualGoodEquipped("bike01_orange") && StoreInventory.IsVirtualGoodEquipped("tires"));
        Assert.Equal("0", Gui.coinText.text);
        // Said holds everything printed since this Start, so the banner must have been shown
        // during the first frame.
        Assert.Contains("banner shown", Said);
    }

    [Fact]
    public void Play_FirstRunShowsTheTutorialAndStartsIn3Seconds_LaterRunsAtOnce()
    {
        Start();
        Assert.True(Scene.Tap("play"));
        Assert.Equal("Start", Scene.Screen);
        Assert.True(Music.isPlaying && Music.clip.name == "background");
        Assert.Contains("reward video fetched", Said);
        // The tutorial must have grown by 2.4 s. At 2.9 s there is still no train, and by 5.1 s
        // one has come, which brackets the delay on a first run.
        Wait(2.4f);
        Assert.True(Gui.tutorial.transform.localScale.x > 0);
        Wait(0.5f);
        Assert.Empty(Trains);
        Wait(2.2f);
        Assert.NotEmpty(Trains);

        RunUntilCrash();
        Scene.Tap("restart");
        Scene.Tap("play");
        // After a crash and a restart, a train must appear within 2.1 s of play. On the first run
        // none had come by 2.9 s.
        Wait(2.1f);
        Assert.NotEmpty(Trains);
    }

    [Fact]
    public void Trains_ComeOnLanesAnnouncedByTheirWarningWithAHeadAnd1To3Cars()
    {
        Start();
        Scene.Tap("play");
        while (Trains.Count == 0) Wait(1 / 60f);
        Assert.All(Trains, t => Assert.True(LevelManager.instance.levels[Lane(t)].warnSign.GetComponent<SpriteRenderer>().enabled));
        Assert.Contains("sound: warning", Said);
        Assert.Contains("sound: train", Said);
        Dodge(10);
        Assert.All(Trains, t =>
        {
            Train train = t.GetComponent<Train>();
            Assert.InRange(t.transform.childCount, 1, 3);
            Assert.Contains(train.spRenderer.sprite.name, Constants.TrainNameSet);
            // Leftward speed must lie between 4 + 2·type and 5 + 2·type. For example, a train of
            // type 1 moves at 6 to 7.
            Assert.InRange(-train.body2d.velocity.x, 4 + 2 * (int)train.TrainType, 5 + 2 * (int)train.TrainType);
        });
    }

    [Fact]
    public void Swipe_MovesTheRiderALaneUpOrDownWrappingRound()
    {
        Start();
        List<Level> lanes = LevelManager.instance.levels;
        // A swipe before play changes nothing, so the rider is still on lane 0.
        Scene.Swipe(true);
        Assert.Equal(lanes[0].JumpPoint, Player.instance.position);
        Scene.Tap("play");
        Scene.Swipe(true);
        Assert.Equal(lanes[1].JumpPoint, Player.instance.position);
        Assert.Contains("sound: up", Said);
        Scene.Swipe(false);
        Scene.Swipe(false);
        // From lane 1, one down swipe reaches lane 0 and a second wraps round to lane 3. The up
        // swipe below then wraps from 3 back to 0.
        Assert.Equal(lanes[3].JumpPoint, Player.instance.position);
        Assert.Contains("sound: down", Said);
        Scene.Swipe(true);
        Assert.Equal(lanes[0].JumpPoint, Player.instance.position);
    }

    [Fact]
    public void Score_EachTrainThatLeavesAddsItsCarsPlusOne()
    {
        Start();
        Scene.Tap("play");
        int expected = 0;
        Dictionary<GameObject, int> cars = new Dictionary<GameObject, int>();
        Dodge(25, () =>
        {
            // A train that was counted on an earlier frame and is now inactive adds its last seen
            // car count plus one; a train with 2 cars adds 3.
            foreach (GameObject gone in cars.Keys.Where(t => !t.activeSelf).ToList())
            {
                expected += cars[gone] + 1;
                cars.Remove(gone);
            }
            // The car counts are refreshed every frame, so the count used is the one the train had
            // when last seen active.
            foreach (GameObject train in Trains) cars[train] = train.transform.childCount;
        });
        // The rider must still be riding after 25 s, or the expected sum would stop short of the
        // score.
        Assert.Equal("Start", Scene.Screen);
        Assert.True(expected > 0);
        Assert.Equal(expected, ScoreManager.instance.GetScore());
        // The "0,0" format pads to two digits and groups thousands, so 7 shows as "07" and 1234 as
        // "1,234" in an English culture.
        Assert.Equal(expected.ToString("0,0"), Gui.scoreText.text);
    }

    [Fact]
    public void Coins_RidingIntoOneTakesItIntoTheStore()
    {
        Start();
        Wait(0.7f);
        // The score text's place is read after a 0.7 s wait. It must be back at that place 0.7 s
        // after the coin is taken.
        Vector3 place = Gui.scoreText.transform.position;
        Scene.Tap("play");
        // Dodges in one-second stretches, at most 40, and stops as soon as the coin balance leaves
        // zero, so exactly one coin is expected.
        for (int i = 0; i < 40 && StoreInventory.GetItemBalance("coins") == 0; i++) Dodge(1);
        Assert.Equal(1, StoreInventory.GetItemBalance("coins"));
        Assert.Equal("1", Gui.coinText.text);
        Wait(0.7f);
        Assert.Equal(place, Gui.scoreText.transform.position);
        Assert.Contains("sound: ching", Said);
    }

    [Fact]
    public void Crash_EndsTheRunWithBestScoreAdEndScreenGiftAndVideo()
    {
        Start();
        Scene.Tap("play");
        Dodge(10);
        RunUntilCrash();
        int score = ScoreManager.instance.GetScore();
        Assert.True(score > 0);
        Assert.Contains("sound: crash", Said);
        Assert.Equal("BEST " + score, Gui.bestScoreText.text);
        // On a fresh start the run's score is also the best, so "BEST " plus the score and the
        // bare score must agree.
        Assert.Equal(score.ToString(), Gui.highScoreText.text);
        Assert.True(Said.Contains("interstitial shown") || Said.Contains("ads: video shown"));
        Assert.False(Music.isPlaying);
        Assert.True(Gui.giftButton.gameObject.activeSelf && Gui.vButton_r.gameObject.activeSelf);
        List<GameObject> running = Trains;
        Wait(4);
        // Every train active after 4 s must already have been running at the crash, so no new
        // train may arrive after it.
        Assert.All(Trains, t => Assert.Contains(t, running));
    }

    [Fact]
    public void Restart_ClearsTheRunAndBlinksTheBikeButtonWith100Coins()
    {
        Start();
        string[] backgrounds = Backgrounds;
        Scene.Tap("play");
        RunUntilCrash();
        // The gift and video taps raise the coin balance. The check below needs only 100 or more,
        // the amount the bike button's blink is tested with.
        foreach (string tap in new[] { "gift", "video", "video", "video" }) Scene.Tap(tap);
        Assert.True(StoreInventory.GetItemBalance("coins") >= 100);
        Scene.Tap("restart");
        Assert.Empty(Trains);
        Assert.Empty(Active(ObjectPool.instance.TrainBodyPool));
        Assert.Empty(Active(ObjectPool.instance.CoinPool));
        Assert.Equal(LevelManager.instance.levels[0].JumpPoint, Player.instance.position);
        Assert.Equal(backgrounds, Backgrounds);
        Assert.Equal(0, ScoreManager.instance.GetScore());
        Assert.True(Music.isPlaying && Music.clip.name == "main");
        Assert.Equal("Begin", Scene.Screen);
        Wait(0.55f);
        // Image colour starts white, with green at 1, so a green of 0.8 after 0.55 s shows the
        // blink has begun.
        Assert.Equal(0.8f, Gui.bikeButton.image.color.g);
    }

    [Fact]
    public void GearScreen_ShowsTheCountsArrowsAndVideoButton()
    {
        Start();
        Assert.True(Scene.Tap("select"));
        Assert.Equal("Selection", Scene.Screen);
        // Three owned starter items out of 23. After one purchase, the other tests expect "4/23".
        Assert.Equal("3/23", Gui.itemText.text);
        // None of the six arrows may show while each slot owns only its starter item.
        Assert.DoesNotContain(Enumerable.Range(0, 6), Shows);
        Assert.False(Gui.vButton_s.gameObject.activeSelf);
        Scene.Tap("home");
        // Loading an ad before the screen reopens must make the video button appear; on the first
        // visit it stayed inactive.
        Ads.instance.LoadAd();
        Scene.Tap("select");
        Assert.True(Gui.vButton_s.gameObject.activeSelf);
    }

    [Fact]
    public void BrowseGear_TheArrowsStepThroughOwnedItems()
    {
        StartOwning("helmet03", "helmet05");
        Scene.Tap("select");
        Assert.False(Shows(0));
        Assert.True(Shows(1));
        // Tap returns false here because the left arrow can't be tapped at the first owned helmet.
        Assert.False(Scene.Tap("helmet-left"));
        Scene.Tap("helmet-right");
        Assert.Equal("helmet03 bike01_orange tires", Wears);
        Assert.True(Shows(0) && Shows(1));
        Scene.Tap("helmet-right");
        Assert.Equal("helmet05 bike01_orange tires", Wears);
        // At the last owned helmet, helmet05, only the left arrow shows.
        Assert.True(Shows(0) && !Shows(1));
        Scene.Tap("helmet-left");
        Assert.Equal("helmet03 bike01_orange tires", Wears);
    }

    [Fact]
    public void RandomGear_PutsARandomOwnedItemInEachSlot()
    {
        StartOwning("helmet03", "bike02_red", "tires4");
        Scene.Tap("select");
        HashSet<string> worn = new HashSet<string>();
        // Host seeds UnityEngine.Random with 7 on every start, so these ten random picks come out
        // the same on each run.
        for (int i = 0; i < 10; i++)
        {
            Scene.Tap("random");
            worn.UnionWith(Wears.Split(' '));
        }
        Assert.Equal(new[] { "bike01_orange", "bike02_red", "helmet01", "helmet03", "tires", "tires4" }, worn.OrderBy(n => n));
    }

    [Fact]
    public void BuyItem_100CoinsBuyAnUnownedItemThatIsEquippedAndWorn()
    {
        StartOwning("coins");
        Scene.Tap("select");
        Scene.Tap("buy");
        Assert.Equal("50", Gui.coinText.text);
        Assert.Equal("4/23", Gui.itemText.text);
        // Finds, across all store categories, the one non-starter item whose balance is above
        // zero. Single fails if none or more than one is found.
        string bought = StoreInfo.Categories.SelectMany(c => c.GoodItemIds).Single(id => StoreInventory.GetItemBalance(id) > 0 && !new[] { "helmet01", "bike01_orange", "tires" }.Contains(id));
        Assert.True(StoreInventory.IsVirtualGoodEquipped(bought));
        Assert.Contains(bought, Wears.Split(' '));
        // A second buy with only 50 coins left must change neither the balance nor the owned
        // count.
        Scene.Tap("buy");
        Assert.Equal("50", Gui.coinText.text);
        Assert.Equal("4/23", Gui.itemText.text);
    }

    [Fact]
    public void Home_SavesTheGearOnShowAsEquipped()
    {
        StartOwning("helmet03");
        Scene.Tap("select");
        // One right tap shows helmet03; going home must equip it in place of helmet01.
        Scene.Tap("helmet-right");
        Scene.Tap("home");
        Assert.Equal("Begin", Scene.Screen);
        Assert.True(StoreInventory.IsVirtualGoodEquipped("helmet03"));
        Assert.False(StoreInventory.IsVirtualGoodEquipped("helmet01"));
    }

    [Fact]
    public void RewardVideo_GivesFiftyCoinsWhenReadyElseFetchesOne()
    {
        Start();
        Scene.Tap("play");
        RunUntilCrash();
        Scene.Tap("video");
        Assert.Equal("50", Gui.coinText.text);
        // Split gives one more piece than there are matches. Comparing piece counts therefore
        // shows that the second tap, with no video ready, fetched exactly one more video.
        int fetched = Said.Split("reward video fetched").Length;
        Scene.Tap("video");
        Assert.Equal("50", Gui.coinText.text);
        Assert.Equal(fetched + 1, Said.Split("reward video fetched").Length);
    }

    [Fact]
    public void Gift_GivesTheCoinsItShows()
    {
        Start();
        Scene.Tap("play");
        RunUntilCrash();
        string shown = Gui.giftButton.transform.FindChild("Text").GetComponent<Text>().text;
        // The text is "+" followed by the amount, so "+37" parses to 37. The amount must lie in 10
        // to 79 and be added to an empty balance.
        int gift = int.Parse(shown.Substring(1));
        Assert.StartsWith("+", shown);
        Assert.InRange(gift, 10, 79);
        Scene.Tap("gift");
        Assert.Equal(gift, StoreInventory.GetItemBalance("coins"));
        Assert.False(Gui.giftButton.gameObject.activeSelf);
    }

    [Fact]
    public void NoAds_UnpaidChangesNothing_PaidRemovesTheBanner_RestoreBringsItBack()
    {
        Start();
        Scene.Tap("no-ads");
        Assert.Contains("was not paid for", Said);
        Assert.Equal(0, StoreInventory.GetItemBalance("no_ads"));
        Assert.DoesNotContain("banner hidden", Said);
        Market.Paid.Add(Soomla.Store.ProjectO.MotorItems.NO_ADS_LIFETIME_PRODUCT_ID);
        // With the no-ads product id in Market.Paid, the same tap that failed above must now hide
        // the banner.
        Scene.Tap("no-ads");
        Assert.Contains("banner hidden", Said);
        Assert.True(Ads.instance.no_ads);

        // A fresh Start empties Market.Paid and the settings, so the id is added again and the
        // restore runs on an empty install.
        Start();
        Market.Paid.Add(Soomla.Store.ProjectO.MotorItems.NO_ADS_LIFETIME_PRODUCT_ID);
        Scene.Tap("restore");
        Assert.Equal(1, StoreInventory.GetItemBalance("no_ads"));
        Assert.Contains("banner hidden", Said);
    }

    [Fact]
    public void SoundButton_TurnsEverySoundOffAndOnAndIsKept()
    {
        Start();
        Scene.Tap("sound");
        Assert.All(AudioManager.instance.GetComponents<AudioSource>(), s => Assert.Equal(0, s.volume));
        Assert.Equal("sound_off", Gui.audioButton.sprite.name);
        // The relaunch keeps the settings file, so the muted state must come back with every
        // source at volume 0.
        Start(false);
        Assert.All(AudioManager.instance.GetComponents<AudioSource>(), s => Assert.Equal(0, s.volume));
        Assert.Equal("sound_off", Gui.audioButton.sprite.name);
        Scene.Tap("sound");
        Assert.All(AudioManager.instance.GetComponents<AudioSource>(), s => Assert.Equal(1, s.volume));
        Assert.Equal("sound_on", Gui.audioButton.sprite.name);
    }

    [Fact]
    public void ExtraMenu_OpensWithButtonsPoppingOutOfTheFirstToTheirPlaces()
    {
        Start();
        Transform[] extra = new[] { "share", "like", "follow", "rate", "info" }.Select(c => Scene.ButtonOf(c).transform).ToArray();
        Vector3[] places = extra.Select(t => t.position).ToArray();
        // The share button can't be tapped before the menu opens, and again after it closes.
        Assert.False(Scene.Tap("share"));
        Scene.Tap("extra");
        Assert.Equal("ExtraOn", MenuLinks.instance.GetComponent<Animator>().lastTrigger);
        Wait(0.12f);
        // At 0.12 s every button is within 0.1 of the first button's x. By 0.72 s each one must be
        // exactly back at its own place.
        Assert.All(extra, t => Assert.InRange(t.position.x - places[0].x, -0.1f, 0.1f));
        Wait(0.6f);
        Assert.Equal(places, extra.Select(t => t.position));
        Scene.Tap("extra");
        Assert.Equal("ExtraOff", MenuLinks.instance.GetComponent<Animator>().lastTrigger);
        Assert.False(Scene.Tap("share"));
    }

    [Fact]
    public void Share_SharesTheBestScore()
    {
        Start();
        // The best score is written straight to the settings under "highscore", and the relaunch
        // must read it back.
        PlayerPrefs.SetInt("highscore", 42);
        Start(false);
        Scene.Tap("extra");
        Scene.Tap("share");
        Assert.Contains("share: Yeah! I got a score of 42 in", Said);
    }

    [Fact]
    public void LikeFollowRateInfo_OpenTheirPages()
    {
        Start();
        Scene.Tap("extra");
        foreach (string link in new[] { "like", "follow", "rate", "info" })
        {
            Scene.Tap(link);
            Wait(0.2f);
        }
        // Each service must have printed both its app link and its web page.
        foreach (string page in new[] { "fb://profile/", "http://www.facebook.com/", "twitter://user", "http://www.twitter.com/", "https://play.google.com/", "http://bramedor.example/" })
            Assert.Contains("open: " + page, Said);
    }

    [Fact]
    public void Analytics_LogsScreensAndEvents()
    {
        Start();
        Assert.Contains("analytics: screen Main Menu", Said);
        Scene.Tap("select");
        Assert.Contains("analytics: screen Selection", Said);
        Scene.Tap("buy");
        Assert.Contains("analytics: event Customization / Get new item / Buying item / 1", Said);
    }

    [Fact]
    public void KeptAcrossStarts_BestScoreSoundCoinsAndGear()
    {
        Start();
        Scene.Tap("play");
        Dodge(10);
        RunUntilCrash();
        int best = ScoreManager.instance.GetScore();
        // These taps collect coins, start a new run, mute the sound, buy one item and go home, so
        // every checked value differs from a fresh start.
        foreach (string tap in new[] { "gift", "video", "video", "video", "restart", "sound", "select", "buy", "home" }) Scene.Tap(tap);
        string coins = Gui.coinText.text, wears = Wears;
        Start(false);
        Assert.Equal(best, SocialManager.instance.m_highScore);
        Assert.Equal("sound_off", Gui.audioButton.sprite.name);
        Assert.Equal(coins, Gui.coinText.text);
        Assert.Equal(wears, Wears);
        Scene.Tap("select");
        Assert.Equal("4/23", Gui.itemText.text);
    }

    [Fact]
    public void AnimHelper_AddsEventsAtAClipsStartOrEnd()
    {
        AnimationClip clip = new AnimationClip { length = 2 };
        // Null is passed as the first argument. Only the clip receives the events.
        AnimHelper.AddAnimEvent(null, clip, "OnInt", 3);
        AnimHelper.AddAnimEvent(null, clip, "OnFloat", 1.5f);
        AnimHelper.AddAnimEventAtEnd(null, clip, "OnString", "done");
        AnimHelper.AddAnimEventAtEnd(null, clip, "OnObject", clip);
        AnimationEvent[] events = clip.events;
        Assert.Equal(new[] { "OnInt", "OnFloat", "OnString", "OnObject" }, events.Select(e => e.functionName));
        // AddAnimEvent places its events at time 0, and AddAnimEventAtEnd places them at the
        // clip's length, which is 2 here.
        Assert.Equal(new[] { 0f, 0f, 2f, 2f }, events.Select(e => e.time));
        Assert.Equal(3, events[0].intParameter);
        Assert.Equal(1.5f, events[1].floatParameter);
        Assert.Equal("done", events[2].stringParameter);
        Assert.Same(clip, events[3].objectReferenceParameter);
    }

    [Fact]
    public void ResourcesManager_GivesSpritesClipsAndPrefabsByName_UnknownOnesNothing()
    {
        Start();
        ResourcesManager resources = ResourcesManager.instance;
        Assert.Equal("coin", resources.GetSprite("coin").name);
        Assert.Equal("crash", resources.GetClip("crash").name);
        Assert.Null(resources.GetSprite("nothing"));
        Assert.Contains("error: ResourceManager: no sprite named nothing found", Said);
        // A prefab can't be found by name until LoadPrefabs has run.
        Assert.Null(resources.GetPrefab("player"));
        resources.LoadPrefabs();
        Assert.Equal("player", resources.GetPrefab("player").name);
        Assert.Null(resources.GetPrefab("nothing"));
        // An unknown clip throws, while an unknown sprite gives null and logs an error, so callers
        // have to handle the two differently.
        Assert.Throws<KeyNotFoundException>(() => resources.GetClip("nothing"));
    }
}
