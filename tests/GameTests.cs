/*
 * xUnit tests that drive the game's scripts through the stubbed engine, each one starting from a
 * freshly built level and a cleared quit flag. Time passes only through Scenes.Run, at 0.02
 * seconds per frame with the given keys held, and triggers and collisions are injected with
 * Engine.Trigger and Engine.Send. The checks read positions, texts, animator states and which
 * scene is loaded, and Find returning null stands for an object that was destroyed or hidden.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Engine.quit = false;
        Scenes.Load(1);
    }

    /// <summary>
    /// Looked up on each use, so after a reload it is the rebuilt player.
    /// </summary>
    static GameObject Player => Scenes.Find("player");

    static T Get<T>(string name) => Scenes.Find(name).GetComponent<T>();

    static void AssertPlayerAt(float x, float z) =>
        Assert.InRange(Vector3.Distance(Player.transform.position, new Vector3(x, 0, z)), 0, 0.001f);

    [Fact]
    public void MenuPlayLoadsTheLevelAndQuitEnds()
    {
        Scenes.Load(0);
        Get<ButtonManager>("menu").Play();
        Scenes.Run(1);
        Assert.NotNull(Player);
        Scenes.Load(0);
        Get<ButtonManager>("menu").Quit();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void WWalksForwardAndDAndATurnTheWalk()
    {
        // Ten frames at the level's speed of 0.1 are expected to reach z = 1.
        Scenes.Run(10, KeyCode.W);
        AssertPlayerAt(0, 1);
        Assert.Equal("Running", Get<Animator>("player").state);
        // After D for 50 frames, W moves along +x from (0, 1) to (1, 1); A for 100 frames turns
        // the walk to -x, so W walks back to (0, 1).
        Scenes.Run(50, KeyCode.D);
        Scenes.Run(10, KeyCode.W);
        AssertPlayerAt(1, 1);
        Scenes.Run(100, KeyCode.A);
        Scenes.Run(10, KeyCode.W);
        AssertPlayerAt(0, 1);
    }

    [Fact]
    public void SWalksBack()
    {
        Scenes.Run(10, KeyCode.W);
        Scenes.Run(10, KeyCode.S);
        AssertPlayerAt(0, 0);
    }

    [Fact]
    public void SpaceJumpsOnlyWhenGroundedAgainAfterLanding()
    {
        var rb = Get<Rigidbody>("player");
        // Space held for two frames is a press only in the first of them; the press after a
        // released frame finds the player not yet landed, so force stays at one jump of 300.
        Scenes.Run(2, KeyCode.Space);
        Scenes.Run(1);
        Scenes.Run(1, KeyCode.Space);
        Assert.Equal(300, rb.force.y);
        Engine.Send(Player, "OnCollisionEnter", new Collision());
        Scenes.Run(1);
        Scenes.Run(1, KeyCode.Space);
        Assert.Equal(600, rb.force.y);
    }

    [Fact]
    public void CameraKeepsItsDistance()
    {
        Scenes.Run(20, KeyCode.W);
        var offset = Scenes.Find("Camera").transform.position - Player.transform.position;
        Assert.InRange(Vector3.Distance(offset, new Vector3(0, 2, -5)), 0, 0.001f);
    }

    [Fact]
    public void CrystalsBob()
    {
        var crystal = Scenes.Find("Crystal").transform;
        // 110 frames is 2.2 seconds, and the height must come within 0.01 of both -1 and 1.
        var heights = Enumerable.Range(0, 110).Select(_ => { Scenes.Run(1); return crystal.position.y; }).ToList();
        Assert.InRange(heights.Min(), -1, -0.99f);
        Assert.InRange(heights.Max(), 0.99f, 1);
    }

    [Fact]
    public void EnteringACrystalRemovesItAndCountsIt()
    {
        Engine.Trigger(Scenes.Find("Crystal"), Player, "OnTriggerEnter");
        Scenes.Run(2);
        Assert.Equal(9, Engine.objects.Count(o => o.name == "Crystal"));
        Assert.Equal("Crystals: 1", Get<Text>("crystals").text);
    }

    [Fact]
    public void EnemyClosesInAndStopsAtItsStopDistance()
    {
        var enemy = Scenes.Find("Enemy").transform;
        Scenes.Run(400);
        var stopped = enemy.position;
        Scenes.Run(10);
        Assert.Equal(stopped, enemy.position);
        Assert.InRange(Vector3.Distance(stopped, Player.transform.position), 1.45f, 1.5f);
    }

    [Fact]
    public void EnemyTouchCostsFiveHealthAndNoHealthReloads()
    {
        var enemy = Scenes.Find("Enemy");
        Engine.Trigger(enemy, Player, "OnTriggerEnter");
        Scenes.Run(1);
        Assert.Equal("Health: 95", Get<Text>("health").text);
        // Twenty touches at 5 each take the 100 health to zero, and the reload rebuilds the player
        // at 100.
        for (int i = 0; i < 19; i++)
            Engine.Trigger(enemy, Player, "OnTriggerEnter");
        Scenes.Run(1);
        Assert.Equal(100, Get<HealthManager>("player").playerHealth);
    }

    [Fact]
    public void FPlaysSythAndFourHitsRemoveTheEnemy()
    {
        Scenes.Run(1, KeyCode.F);
        Assert.Equal("syth", Get<Animator>("player").state);
        var enemy = Scenes.Find("Enemy");
        for (int hit = 0; hit < 4; hit++)
        {
            Assert.NotNull(Scenes.Find("Enemy"));
            Engine.Trigger(enemy, Scenes.Find("syth"), "OnTriggerEnter");
            Scenes.Run(1);
        }
        Assert.Null(Scenes.Find("Enemy"));
    }

    [Fact]
    public void DeathBarrierReloadsTheLevel()
    {
        Scenes.Run(10, KeyCode.W);
        Engine.Trigger(Scenes.Find("DeathBarrier"), Player, "OnTriggerEnter");
        Scenes.Run(1);
        AssertPlayerAt(0, 0);
    }

    [Fact]
    public void TimerCountsDown()
    {
        // 50 frames of 0.02 seconds make one second, taking 120 down to 119.
        Scenes.Run(50);
        Assert.Equal("Timer: 119", Get<Text>("timer").text);
    }

    [Fact]
    public void TenCrystalsShowThePromptAndOnlyThenThePortalLoadsWin()
    {
        var portal = Scenes.Find("Portal");
        Engine.Trigger(portal, Player, "OnTriggerEnter");
        Scenes.Run(1);
        Assert.Equal(1, Engine.loaded);
        Engine.Trigger(portal, Player, "OnTriggerExit");
        for (int i = 0; i < 10; i++)
        {
            Engine.Trigger(Scenes.Find("Crystal"), Player, "OnTriggerEnter");
            Scenes.Run(1);
        }
        Assert.Contains("time machine", Get<Text>("prompt").text);
        // At 90 frames (1.8 s) the prompt is still shown; by 110 frames (2.2 s) it is gone.
        Scenes.Run(90);
        Assert.NotNull(Scenes.Find("prompt"));
        Scenes.Run(20);
        Assert.Null(Scenes.Find("prompt"));
        Assert.Equal(1, Engine.loaded);
        Engine.Trigger(portal, Player, "OnTriggerEnter");
        Scenes.Run(1);
        Assert.Equal(2, Engine.loaded);
    }

    [Fact]
    public void WinQuitsAfterThreeSeconds()
    {
        Scenes.Load(2);
        // 145 frames is 2.9 seconds and 155 is 3.1, bracketing the three-second wait.
        Scenes.Run(145);
        Assert.False(Engine.quit);
        Scenes.Run(10);
        Assert.True(Engine.quit);
    }
}
