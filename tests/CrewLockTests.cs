/*
 * Places crew locks in front of the player and checks what Accept (E) does with them. With no crew
 * member holding the needed trait, the navbar shows a hint and nobody is sent. Otherwise the
 * matching crew member walks over, and after enough frames the lock resolves into a dug-up item,
 * an opened chest, or a finished bridge. Crew are hired through CrewTests.Hire, and the frame
 * counts given to Game.Run are how long each step is allowed to finish. The last test builds a
 * tutorial trigger by hand and checks the message cutscene it starts.
 */
using System.Linq;
using CutSceneOps;
using UnityEngine;
using Xunit;

public class CrewLockTests
{
    /// <summary>
    /// Spawns the lock prefab 1.5 units ahead of the player on z and runs one frame before
    /// returning; after that frame the callers expect the lock in the map cache and the navbar
    /// label updated.
    /// </summary>
    private static CrewLock PlaceLock(MainScript main, eCrewLockType type)
    {
        CrewLock crewLock = Game.Spawn<CrewLock>(Scene.CrewLockPrefab(type), main.PlayerObject.transform.position + new Vector3(0f, 0f, 1.5f));
        Game.Run("");
        return crewLock;
    }

    [Theory]
    [InlineData(eCrewLockType.Hammer, "A digger could dig here")]
    [InlineData(eCrewLockType.Chest, "A lockpick could open this")]
    [InlineData(eCrewLockType.Bridge, "A builder could build a bridge here")]
    public void WithoutTheTraitTheFailTipShowsAndNobodyGoes(eCrewLockType type, string tip)
    {
        MainScript main = Game.Boot();
        // The hired crew member has only Buff_XP, none of the traits these locks ask for.
        CrewStats crew = CrewTests.Hire(main, eCrewType.Goon_v1, eCrewTrait.Buff_XP);
        CrewLock crewLock = PlaceLock(main, type);

        Assert.Contains(crewLock, main.Island.MapCache.Locks);
        Assert.Equal(tip, main.Menus.Navbar.AcceptLabel.Text);
        // With no matching trait, Accept leaves the lock chosen in the trigger set, and the crew
        // member stays in the Jump status it has had since hiring.
        Game.Press("E");
        Assert.Equal(eActorStatus.Jump, crew.GetComponent<AITracker>().Status);
        Assert.Same(crewLock, main.TriggerSet.Chosen);
    }

    [Fact]
    public void TheDiggerDigsUpAnItem()
    {
        MainScript main = Game.Boot();
        CrewStats digger = CrewTests.Hire(main, eCrewType.Explorer_v1, eCrewTrait.Buff_Dig);
        CrewLock crewLock = PlaceLock(main, eCrewLockType.Hammer);
        Vector3 spot = crewLock.transform.position;
        Assert.Equal("Dig", main.Menus.Navbar.AcceptLabel.Text);
        // Sent while asleep one room away, he wakes and walks there.
        digger.transform.position += new Vector3(76f, 0f, 0f);
        Game.Run("", 200);
        Assert.True(digger.GetComponent<Brain>().Optimise.InSleepMode);

        Game.Press("E");
        Assert.Equal(eActorStatus.OpeningCrewLock, digger.GetComponent<AITracker>().Status);
        // Once a crew member takes the job, the trigger set no longer holds a chosen lock.
        Assert.Null(main.TriggerSet.Chosen);
        // 1250 frames cover the walk from the other room and the dig.
        Game.Run("", 1250);

        // A destroyed Unity object compares as false, so this asserts the lock is gone.
        Assert.False(crewLock);
        // The digger ends ClearArea.Radius away from the lock spot, checked to two decimal places.
        Assert.Equal(ClearArea.Radius, Vector3.Distance(digger.transform.position, spot), 2);
        SecondaryItem item = Object.FindObjectsOfType<SecondaryItem>().Single();
        Assert.Same(main.Island.transform, item.transform.parent);
        // The item is parented to the island and sits one unit above the spot, while the particle
        // effect is placed at the spot itself and is playing.
        Assert.Equal(spot + Vector3.up, item.transform.position);
        Assert.Equal("DigHole", main.Menus.BonusMessage.Label.Text);
        Assert.Equal(spot, main.ParticleEffectManager.transform.GetChild(0).position);
        Assert.True(main.ParticleEffectManager.GetComponentInChildren<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void TheLockpickOpensTheChestAndShowsItsItem()
    {
        MainScript main = Game.Boot();
        CrewTests.Hire(main, eCrewType.Rake_v2, eCrewTrait.Buff_OpenLock);
        CrewLock chest = PlaceLock(main, eCrewLockType.Chest);
        // Both locator positions are read up front, because the chest is moved and destroyed later
        // in the test.
        Vector3 display = chest.ChestDisplayLocator.transform.position, spawn = chest.ChestSpawnLocator.transform.position;
        Animator animator = chest.GetComponent<Animator>();
        Assert.False(animator.enabled);

        Game.Press("E");
        // Waits up to 120 frames for the item to appear, rather than a fixed count.
        for (int i = 0; i < 120 && Object.FindObjectOfType<SecondaryItem>() == null; i++) { Game.Run(""); }
        SecondaryItem item = Object.FindObjectOfType<SecondaryItem>();
        Assert.True(animator.enabled);
        Assert.Equal(Animator.StringToHash("Base.open"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);
        Assert.False(item.enabled);

        // Within 90 frames the item sits at the display locator. By 180 frames the chest has been
        // moved to AITracker.ResetPosition. By 240 frames the item is at the spawn locator and
        // enabled, and the chest is destroyed.
        Game.Run("", 90);
        Assert.Equal(display, item.transform.position);
        Game.Run("", 90);
        Assert.Equal(AITracker.ResetPosition, chest.transform.position);
        Game.Run("", 60);
        Assert.Equal(spawn, item.transform.position);
        Assert.True(item.enabled);
        Assert.False(chest);
        Assert.Equal("PickChest", main.Menus.BonusMessage.Label.Text);
    }

    [Fact]
    public void TheBuilderBuildsTheBridgePieceByPiece()
    {
        MainScript main = Game.Boot();
        CrewTests.Hire(main, eCrewType.Skipper_v1, eCrewTrait.Buff_Bridge);
        CrewLock bridge = PlaceLock(main, eCrewLockType.Bridge);
        BridgePieceFX[] pieces = bridge.BridgePiecesList;
        Assert.True(bridge.ShowOnMap);
        Assert.All(pieces, p => Assert.False(p.gameObject.activeSelf));
        Assert.False(bridge.BridgeCollision.activeSelf);

        Game.Press("E");
        // Waits up to 60 frames for the bridge collision to turn on. Twenty frames later, some
        // pieces must be showing but not all of them.
        for (int i = 0; i < 60 && !bridge.BridgeCollision.activeSelf; i++) { Game.Run(""); }
        Game.Run("", 20);
        int shown = pieces.Count(p => p.gameObject.activeSelf);
        Assert.InRange(shown, 1, pieces.Length - 1);

        // After 90 more frames every piece is showing, both door collisions are destroyed, and the
        // bridge no longer shows on the map.
        Game.Run("", 90);
        Assert.All(pieces, p => Assert.True(p.gameObject.activeSelf));
        Assert.False(bridge.Door1Collision);
        Assert.False(bridge.Door2Collision);
        Assert.False(bridge.ShowOnMap);
        Assert.Equal("BuildBridge", main.Menus.BonusMessage.Label.Text);

        // Used again once built, it sends nobody.
        main.PlayerObject.transform.position += new Vector3(10f, 0f, 0f);
        Game.Run("");
        main.PlayerObject.transform.position -= new Vector3(10f, 0f, 0f);
        Game.Run("");
        // Stepping away and back selects the built bridge again, and Accept then leaves it chosen,
        // as in the case with no matching trait.
        Game.Press("E");
        Assert.Same(bridge, main.TriggerSet.Chosen);
    }

    [Fact]
    public void TheWorkbenchMessagePlaysOnceTheTabletIsPickedUp()
    {
        MainScript main = Game.Boot();
        // The object is kept inactive while its trigger collider and component are added and it is
        // placed on the player; activating it afterwards starts it with the player already inside.
        GameObject trigger = new GameObject("workbench");
        trigger.SetActive(false);
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        trigger.AddComponent<TutorialWorkbenchApproachTrigger>();
        trigger.transform.position = main.PlayerObject.transform.position;
        trigger.SetActive(true);
        Game.Run("");
        // Before the tablet flag is set, overlapping the trigger leaves the game in play.
        Assert.Equal("play", Game.Top);

        main.Island.TutorialPlayerHasPickedUpTablet = true;
        // With TutorialPlayerHasPickedUpTablet set, leaving and re-entering starts the cutscene
        // within two frames and deactivates the trigger, which shows the message once.
        main.PlayerObject.transform.position += new Vector3(10f, 0f, 0f);
        Game.Run("");
        main.PlayerObject.transform.position -= new Vector3(10f, 0f, 0f);
        Game.Run("", 2);
        Assert.Equal("cutscene", Game.Top);
        Assert.False(trigger.activeSelf);
        Assert.True(main.Menus.MessageBox.Control.IsVisible);
        Assert.Equal("Take the tablet to the workbench", main.Menus.MessageBox.Text.Text);

        // The message stays up through 30 frames without input; Return dismisses it and goes back
        // to play.
        Game.Run("", 30);
        Assert.Equal("cutscene", Game.Top);
        Game.Press("Return");
        Assert.Equal("play", Game.Top);
        Assert.False(main.Menus.MessageBox.Control.IsVisible);
    }
}
