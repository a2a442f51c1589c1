/*
 * Checks a running level's bottle thrower, the turning objects and the holders the scene sets up.
 * Time and input are driven through Do, and results are read back through the scene lookups. Shoot
 * and FirstShot turn shot counts into run lengths, and Bottles reads back which bottles exist.
 * Each assertion on the thrower's mode and count is therefore made against the bottles from a
 * known number of countdowns.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelObjectTests : SceneTest
{
    static ProjectileMotionShoot Thrower { get { return Object.FindObjectOfType<ProjectileMotionShoot>(); } }
    /// <summary>
    /// Each bottle is a Rigidbody on an active object. FindObjectsOfType walks Engine.objects,
    /// which adds objects as they are created and drops destroyed ones, so the names come in
    /// creation order and the last is the newest bottle.
    /// </summary>
    static string[] Bottles() { return Object.FindObjectsOfType<Rigidbody>().Select(b => b.name).ToArray(); }

    // Lets that many countdowns of 2 s (61 frames) run out, each firing a bottle.
    string[] Shoot(int shots)
    {
        // 2.1 s per shot leaves a margin over each 2 s countdown. The invariant culture writes the
        // number with a decimal point, never a comma.
        Do("run " + (2.1 * shots).ToString(System.Globalization.CultureInfo.InvariantCulture));
        return Bottles();
    }

    // The level's thrower wakes when the level starts, 0.5 s after Btn_StartGame.
    void FirstShot()
    {
        StartLevel(0);
        // No bottle by 1.4 s and one by 1.6 s pins the first shot between the two.
        Do("run 1.4");
        Assert.Empty(Bottles());
        Do("run 0.2");
    }

    [Fact]
    public void TheThrowerShootsBottlesByItsModeAndCount()
    {
        FirstShot();
        var bottle = GameObject.Find("Bottle_Green(Clone)");
        // The stub Rigidbody adds force times 0.02 to velocity, so a z velocity of 2 means the
        // pushes along z add up to 100 (2 / 0.02).
        Assert.Equal((1.5f, 2f), (bottle.transform.localScale.x, bottle.GetComponent<Rigidbody>().velocity.z));
        Assert.Equal(2, Thrower.TimeBeginToInstantiate, 1);
        // In sequential mode the three colours cycle Green, Brown, Blue, then back to Green.
        Assert.Equal(new[] { "Bottle_Green(Clone)", "Bottle_Brown(Clone)", "Bottle_Blue(Clone)", "Bottle_Green(Clone)" }, Shoot(3));
        Assert.Equal(6, Thrower.AmountOfBottle);
        Thrower.BottleInstantiateState = ProjectileMotionShoot.SelectState.IsSelectSpecifiedId;
        Thrower.BottleSpecificId = 2;
        Thrower.AmountOfBottle = 1;
        // Specified id 2 picks the blue bottle, and that one shot uses up the count of 1.
        Assert.Equal("Bottle_Blue(Clone)", Shoot(1).Last());
        Assert.Equal(0, Thrower.AmountOfBottle);
        // With the count at 0 the next countdown adds no bottle, so five remain.
        Assert.Equal(5, Shoot(1).Length);
        Thrower.BottleInstantiateState = ProjectileMotionShoot.SelectState.IsRandom;
        Thrower.AmountOfBottle = 1;
        // Random mode shoots one of the three colours and again uses up the count.
        Assert.Equal(6, Shoot(1).Length);
        Assert.Contains(Bottles().Last(), new[] { "Bottle_Green(Clone)", "Bottle_Brown(Clone)", "Bottle_Blue(Clone)" });
        Assert.Equal(0, Thrower.AmountOfBottle);
        Thrower.Infinite = true;
        Thrower.AmountOfBottle = 3;
        Shoot(1);
        // With Infinite set, a shot leaves the count at 3.
        Assert.Equal(3, Thrower.AmountOfBottle);
    }

    [Fact]
    public void SpinnersTurnAboutTheirAxis()
    {
        Assert.Contains("SceneManager.LoadSceneAsync 1", Do("run 0.1"));
        // After 0.1 s LoadingImage has turned 15 degrees about z, compared to 3 decimal places.
        Assert.Equal(15, GameObject.Find("LoadingImage").transform.rotation.eulerAngles.z, 3);
        FirstShot();
        var before = GameObject.Find("Target").transform.rotation.eulerAngles.y;
        var bottle = GameObject.Find("Bottle_Green(Clone)").transform;
        Do("run 0.1");
        // Over 0.1 s the Target turns 6 degrees about y, while the thrown bottle keeps a y angle
        // of 0 and has tilted to 30 about x.
        Assert.Equal((2 * 3f, 0f), (GameObject.Find("Target").transform.rotation.eulerAngles.y - before, bottle.rotation.eulerAngles.y));
        Assert.Equal(30, bottle.rotation.eulerAngles.x, 3);
    }

    [Fact]
    public void TheSceneHoldsItsHolders()
    {
        Do("run 4", "press Btn_Play", "level 0", "level 1");
        // Loading level 0 and then level 1 leaves the second level's clone as
        // LevelHandler.instance, so index 1 gives Level2.
        Assert.Equal("Level2(Clone)", LevelHandler.instance.name);
        Assert.NotNull(ParticlesHandler.Instance);
        Assert.NotNull(SpawnScript.Instance);
        Assert.NotNull(HeyzapAdsHandler.Instance);
        Assert.NotNull(LevelHandler.instance.Waves.GetComponent<WaveHandler>());
    }
}
