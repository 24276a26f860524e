using System.IO;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Each test is a fresh launch of the example's scene, played through its commands.</summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        System.Console.SetOut(output);
        GameManager.Instance.currentaddnumber = 0;
        TsAdsManager.FirstTimeFlag = false;
        Program.Start();
        Play("wait 1");
    }

    static void Play(params string[] lines) { foreach (string line in lines) Program.Run(line); }
    static void NextVisit() { Play("tap DoorClosed", "press Next", "wait 3"); }
    static Transform T(string name) { return GameObject.Find(name).transform; }
    static string SpriteOf(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }
    static int OrderOf(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sortingOrder; }
    int Count(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }

    static void AssertAt(float x, float y, string name)
    {
        Assert.Equal(x, T(name).position.x, 2);
        Assert.Equal(y, T(name).position.y, 2);
    }

    [Fact]
    public void ClothOnTheCharacterSwapsOutfits()
    {
        Play("drag Cloth1 Character", "wait 1");
        Assert.Equal("dress1", SpriteOf("Character"));
        Assert.Equal("folded0", SpriteOf("Cloth1"));
        AssertAt(-4, -4.5f, "Cloth1");
        Assert.Equal(0.5f, GameObject.Find("Cloth1").GetComponent<BoxCollider2D>().bounds.size.y, 2);
    }

    [Fact]
    public void ClothTakesTheNearestFreePointWithSoundAndAnimation()
    {
        Play("drag Cloth2 Shelf", "drag Cloth1 1.6,1", "wait 1");
        Assert.Equal("ShelfPoint1", T("Cloth2").parent.name);
        Assert.Equal("ShelfPoint2", T("Cloth1").parent.name);
        AssertAt(2.5f, 1.3f, "Cloth1");
        Assert.Equal(5, OrderOf("Cloth1"));
        Assert.Equal(2, Count("sound: place"));
        Assert.Equal(2, Count("Cupboard plays animation CupboardShake"));
    }

    [Fact]
    public void ClothDroppedAboveAnAreaIsPlacedThroughTheRayAndAnimatesTheOwner()
    {
        Play("drag Cloth1 1.6,2.5", "wait 1");
        Assert.Equal("ShelfPoint1", T("Cloth1").parent.name);
        Assert.Equal(1, Count("Cupboard plays animation CupboardShake"));
    }

    [Fact]
    public void FullAreaIsPassedOver()
    {
        Play("drag Cloth1 FullShelf", "wait 1");
        Assert.Null(T("Cloth1").parent);
        AssertAt(2, -4.5f, "Cloth1");
    }

    [Fact]
    public void ResetAreaTakesTheClothBrieflyAndSendsItHome()
    {
        Play("drag Cloth1 Basket", "wait 0.1");
        Assert.Equal("BasketPoint1", T("Cloth1").parent.name);
        Play("wait 2");
        Assert.Null(T("Cloth1").parent);
        AssertAt(-2, -3.5f, "Cloth1");
        Assert.Equal(1, T("Cloth1").localScale.x, 2);
    }

    [Fact]
    public void AreaWithoutPointsKeepsTheClothWhereDropped()
    {
        Play("drag Cloth1 5.3,2.1", "wait 1");
        Assert.Equal("Box", T("Cloth1").parent.name);
        AssertAt(5.3f, 2.1f, "Cloth1");
        Assert.Equal(3, OrderOf("Cloth1"));
    }

    [Fact]
    public void PlainItemGoesIntoItsAreaAndStaysElsewhere()
    {
        Play("drag Apple 1.6,1", "drag CookMeat 0,-1", "wait 1");
        Assert.Equal("ShelfPoint1", T("Apple").parent.name);
        AssertAt(1.5f, 1.3f, "Apple");
        Assert.Equal(5, OrderOf("Apple"));
        AssertAt(0, -1, "CookMeat");
        Assert.Equal(2, OrderOf("CookMeat"));
    }

    [Fact]
    public void ClothDroppedElsewhereFallsToTheGround()
    {
        Play("drag Cloth2 -2,2", "wait 1");
        AssertAt(-2, -4.5f, "Cloth2");
        Assert.Equal(2, OrderOf("Cloth2"));
    }

    [Fact]
    public void DragMovesItemsAndPansTheCameraOnlyOnEmptySpace()
    {
        Play("drag CookMeat 0,-3");
        AssertAt(0, -3, "CookMeat");
        Assert.Equal(0, Camera.main.transform.position.x, 2);
        Play("drag 0,-2 -3,-2");
        Assert.Equal(3, Camera.main.transform.position.x, 2);
        Play("drag Hinge 1,2", "drag 3,-2 30,-2");
        Assert.Equal(0, Camera.main.transform.position.x, 2);
    }

    [Fact]
    public void RopeTrapShowsCagesAndLocksTheLogItemsUntilTheNextTap()
    {
        Play("tap RopeTrap", "drag Mushroom 0,-3");
        Assert.True(GameObject.Find("cage1") && GameObject.Find("cage2"));
        Assert.Equal(0, GameObject.Find("RopeTrap").GetComponent<SpriteRenderer>().color.a);
        AssertAt(9.5f, -2.5f, "Mushroom");
        Play("tap RopeTrap", "drag Mushroom 0,-3");
        Assert.Null(GameObject.Find("cage1"));
        AssertAt(0, -3, "Mushroom");
    }

    [Fact]
    public void RockTapLowersBothRocksUntilFiveSecondsLater()
    {
        Play("tap Rock", "wait 1");
        AssertAt(12.5f, 1, "rock1");
        AssertAt(13.5f, 1, "rock2");
        Play("tap Rock", "wait 5");
        AssertAt(12.5f, 3, "rock1");
        Assert.True(GameObject.Find("Rock").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void FoodDraggedIntoWaterJumpsAwayAndGoesHome()
    {
        Play("drag Apple waters", "wait 0.2");
        Assert.True(T("Apple").position.x > 16);
        Play("wait 1");
        AssertAt(15, -1, "Apple");
    }

    [Fact]
    public void AxeChopsTheLogAndStartsTheTreeAnimation()
    {
        Play("drag Axe Log", "wait 2.5");
        Assert.Null(GameObject.Find("Log"));
        Assert.True(GameObject.Find("cage1") && GameObject.Find("cage2"));
        Play("drag Axe Tree", "wait 2.5");
        Assert.True(GameObject.Find("Tree").GetComponent<Animator>().enabled);
        Assert.False(GameObject.Find("Tree").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void MeatOnTheBurningHeaterIsCookedAfterTenSeconds()
    {
        Play("drag CookMeat woodenHeater", "wait 9");
        Assert.Equal("CookMeat", SpriteOf("CookMeat"));
        Play("wait 1.5");
        Assert.Equal("cookedMeat", SpriteOf("CookMeat"));
    }

    [Fact]
    public void WoodInTheFireBurnsAwayAndGoesHome()
    {
        Play("drag Wood PlacingForWoodToFire", "wait 1");
        AssertAt(21.34f, -2.02f, "Wood");
        Assert.True(T("Wood").localScale.x < 0.7f);
        Play("wait 2");
        AssertAt(24, 1, "Wood");
        Assert.Equal(1, T("Wood").localScale.x, 2);
    }

    [Fact]
    public void WindowOpensAndCloses()
    {
        Play("tap windowClose");
        Assert.NotNull(GameObject.Find("windowOpen"));
        Assert.Null(GameObject.Find("windowClose"));
        Play("tap windowOpen");
        Assert.NotNull(GameObject.Find("windowClose"));
        Assert.Null(GameObject.Find("windowOpen"));
    }

    [Fact]
    public void DoorOpensClosesAndLeadsToTheRestoredRoomOnce()
    {
        Play("tap DoorClosed");
        Assert.NotNull(GameObject.Find("Next"));
        Assert.Equal(1, Count("sound: doorOpen"));
        Play("tap DoorOpen");
        Assert.Null(GameObject.Find("Next"));
        Assert.Equal(2, Count("sound: doorClose"));
        Play("tap DoorClosed", "drag Apple 14,2", "press Next", "press Next");
        Assert.NotNull(GameObject.Find("Splash"));
        Assert.Equal(1, Count("sound: click"));
        Assert.Equal(1, Count("admob interstitial shown"));
        GameObject before = GameObject.Find("Apple");
        Play("wait 1.9");
        Assert.Same(before, GameObject.Find("Apple"));
        Play("wait 0.2");
        Assert.NotSame(before, GameObject.Find("Apple"));
        AssertAt(14, 2, "Apple");
        AssertAt(-2, -3.5f, "Cloth1");
        Assert.Null(GameObject.Find("Splash"));
    }

    [Fact]
    public void HingeMovesItsTargetAndTurnsToItsFocusWhileTheCameraHolds()
    {
        Play("drag Hinge 1,2");
        AssertAt(1.5f, 2, "HingeTarget");
        Assert.True(T("Hinge").rotation.z > 0.1f);
        Assert.Equal(0, Camera.main.transform.position.x, 2);
        Assert.False(CameraController.stop);
    }

    [Fact]
    public void RateUsAsksOnEverySecondVisitUntilRated()
    {
        NextVisit();
        Assert.NotNull(GameObject.Find("Rateus"));
        Assert.Equal(0, Time.timeScale);
        Play("press Later");
        Assert.Null(GameObject.Find("Rateus"));
        Assert.NotNull(GameObject.Find("Home"));
        Assert.Equal(1, Time.timeScale);
        NextVisit();
        Assert.Null(GameObject.Find("Rateus"));
        NextVisit();
        Play("press Rate");
        Assert.Equal(1, Count("open url: market://details?id=com.example.forest"));
        NextVisit();
        NextVisit();
        Assert.Null(GameObject.Find("Rateus"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RateUsNeverAsksOffline()
    {
        Play("offline");
        NextVisit();
        Assert.Null(GameObject.Find("Rateus"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AdsAreSetUpOnceAndTheButtonsUseThem()
    {
        Assert.Equal("banner-id", TsAdsManager.banner.adUnitId);
        Assert.Equal("interstitial-id", TsAdsManager.interstitial.adUnitId);
        Assert.Equal(1, Count("created at Bottom"));
        Assert.Equal(1, Count("unity ads initialized for unity-id"));
        Assert.Equal(1, Count("chartboost interstitial cached"));
        Play("press BannerHide");
        Assert.False(TsAdsManager.banner.shown);
        Play("press BannerShow");
        Assert.True(TsAdsManager.banner.shown);
        Play("press Interstitial", "press UnityAd", "press Chartboost");
        Assert.False(TsAdsManager.interstitial.IsLoaded());
        Assert.Equal(1, Count("unity ad shown"));
        Assert.Equal(1, Count("chartboost interstitial shown"));
        BannerView banner = TsAdsManager.banner;
        NextVisit();
        Assert.Same(banner, TsAdsManager.banner);
        Assert.Equal(1, Count("created at Bottom"));
    }

    [Fact]
    public void MoreGamesOpensTheAccountsSearchPage()
    {
        Play("press MoreGames");
        Assert.Equal(1, Count("open url: market://search?q=pub:GarleTec"));
    }
}
