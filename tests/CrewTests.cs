/*
 * Follows crew members from creation through hiring and beyond: the navbar offer and the hire
 * screen, the crew management cards, the medic halo, sleeping off screen, the order in which the
 * brain runs states, and removal of the status widget. MakeCrew and Hire are also used by
 * CrewLockTests, which needs a hired crew member with a given trait. A BehaviourNode subclass
 * defined here is injected into a crew member's states to observe which ones the brain runs.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class CrewTests
{
    /// <summary>
    /// Creates the crew member at an offset from the player, named after its type, then replaces
    /// its traits with the given array, so passing no traits leaves it with an empty list.
    /// </summary>
    public static CrewStats MakeCrew(MainScript main, eCrewType type, Vector3 offset, params eCrewTrait[] traits)
    {
        CrewStats crew = main.CreateCrew(type, null, type.ToString(), main.PlayerObject.transform.position + offset).GetComponent<CrewStats>();
        crew.Traits = traits;
        return crew;
    }

    /// <summary>Made beside the player, offered on the navbar and hired with Accept (E).</summary>
    public static CrewStats Hire(MainScript main, eCrewType type, params eCrewTrait[] traits)
    {
        // One unit to the side is close enough for the navbar to offer the hire after one frame.
        // The first E opens the hire screen and the second confirms.
        CrewStats crew = MakeCrew(main, type, new Vector3(1f, 0f, 0f), traits);
        Game.Run("");
        Game.Press("E");
        Game.Press("E");
        return crew;
    }

    [Fact]
    public void AnUnhiredCrewMemberIsOfferedAndHired()
    {
        MainScript main = Game.Boot();
        CrewStats crew = MakeCrew(main, eCrewType.Rake_v1, new Vector3(1f, 0f, 0f), eCrewTrait.Buff_Dig, eCrewTrait.Buff_Revive);
        Game.Run("");
        Assert.Equal("Hire", main.Menus.Navbar.AcceptLabel.Text);

        Game.Press("E");
        Assert.Equal("hire_crew", Game.Top);
        ScreenCrewHire hire = main.Menus.ScreenCrewHire;
        Assert.Same(crew, hire.Card.Crew);
        // Trait titles follow the order the traits were given at creation, and the unused third
        // slot is hidden.
        Assert.Equal("Digger", hire.CrewTraitTitleList[0].Text);
        Assert.Equal("Medic", hire.CrewTraitTitleList[1].Text);
        Assert.False(hire.CrewTraitTitleList[2].gameObject.activeSelf);

        Game.Press("E");
        Assert.Equal("play", Game.Top);
        Assert.True(crew.GetComponent<AITracker>().Hired);
        // A hired member starts in Jump status, and the player's buff controller finds each of its
        // traits and nothing else.
        Assert.Equal(eActorStatus.Jump, crew.GetComponent<AITracker>().Status);
        Assert.True(main.PlayerScript.BuffController.TraitExists(eCrewTrait.Buff_Dig));
        Assert.Same(crew, main.PlayerScript.BuffController.GetCrewWithTrait(eCrewTrait.Buff_Revive));
        Assert.Null(main.PlayerScript.BuffController.GetCrewWithTrait(eCrewTrait.Buff_Bridge));
    }

    [Fact]
    public void BackLeavesTheHireScreenWithoutHiring()
    {
        MainScript main = Game.Boot();
        CrewStats crew = MakeCrew(main, eCrewType.Goon_v2, new Vector3(1f, 0f, 0f));
        Game.Run("");
        Game.Press("E");
        // Backspace backs out: the member is not hired, Home stays false, and the player's crew
        // stays empty.
        Game.Press("Backspace");
        Assert.Equal("play", Game.Top);
        Assert.False(crew.GetComponent<AITracker>().Hired);
        Assert.False(crew.GetComponent<AITracker>().Home);
        Assert.Empty(main.PlayerScript.Crew);
    }

    [Fact]
    public void TheCrewScreenShowsFilledEmptyAndLockedCards()
    {
        MainScript main = Game.Boot();
        // With this upgrade enabled, the screen is expected to show one filled card, one empty
        // card and one locked card.
        main.PlayerScript.EnableUpgrade(eUpgrade.Player_Leadership_I);
        Hire(main, eCrewType.Rake_v1, eCrewTrait.Buff_Dig, eCrewTrait.Buff_Revive);
        Game.Press("Alpha1");
        Assert.Equal("manage_crew", Game.Top);

        ScreenManageCrew screen = main.Menus.ScreenManageCrew;
        UICrewCard2 filled = screen.Cards[0], empty = screen.Cards[1], locked = screen.Cards[2];
        Assert.True(filled.Potrait.gameObject.activeSelf);
        // The filled card's portrait and all three trait corners are checked against fixed entries
        // in the screen's sprite lists, so a member with two traits still sets the third corner.
        Assert.Same(screen.PortraitSpriteList[6], filled.Potrait.sprite);
        Assert.Same(screen.TraitSpriteList[9], filled.TraitCorners[0].sprite);
        Assert.Same(screen.TraitSpriteList[14], filled.TraitCorners[1].sprite);
        Assert.Same(screen.TraitSpriteList[0], filled.TraitCorners[2].sprite);
        Assert.Equal("Digger", screen.CrewTraitTitleList[0].Text);

        Assert.True(empty.EmptyText.gameObject.activeSelf);
        Assert.Equal("Empty", empty.EmptyText.text);
        Assert.Same(screen.TraitSpriteList[2], empty.TraitCorners[0].sprite);
        Assert.True(locked.Lock.gameObject.activeSelf);
        Assert.Equal(screen.ColorBackLocked, locked.PotraitEmpty.color);
        // A locked card shows border 2 and not border 0.
        Assert.True(locked.Border[2].gameObject.activeSelf && !locked.Border[0].gameObject.activeSelf);

        // Moving focus right, onto the empty card, hides TitleTraitH2.
        Game.Press("RightArrow");
        Assert.False(screen.TitleTraitH2.gameObject.activeSelf);
        Game.Press("Backspace");
        Assert.Equal("play", Game.Top);
    }

    [Fact]
    public void TheHaloShowsForAHiredMedicOnly()
    {
        MainScript main = Game.Boot();
        CrewStats medic = Hire(main, eCrewType.Pilot_v1, eCrewTrait.Buff_Revive);
        // A second medic is created five units away but never hired, so the halo can be seen to
        // depend on hiring, not just on the trait.
        CrewStats other = MakeCrew(main, eCrewType.Pilot_v2, new Vector3(-1f, 0f, 5f), eCrewTrait.Buff_Revive);
        Game.Run("", 30);

        Transform halo = medic.GetComponent<Brain>().LifeSystem.ParticleSystem.transform;
        Assert.True(halo.gameObject.activeSelf);
        // The halo sits more than 1.8 units above the medic's position.
        Assert.True(halo.position.y > medic.transform.position.y + 1.8f);
        Assert.False(other.GetComponent<Brain>().LifeSystem.ParticleSystem.activeSelf);
    }

    [Fact]
    public void ACrewMemberOffScreenSleepsAndWakesOnScreen()
    {
        MainScript main = Game.Boot();
        Brain brain = MakeCrew(main, eCrewType.Bruce_v1, new Vector3(3f, 0f, 0f)).GetComponent<Brain>();
        Game.Run("");
        Assert.False(brain.Optimise.InSleepMode);
        // 200 units along x, 60 frames are not enough to fall asleep, but 190 frames are.
        brain.transform.position += new Vector3(200f, 0f, 0f);
        Game.Run("", 60);
        Assert.False(brain.Optimise.InSleepMode);
        Game.Run("", 130);
        Assert.True(brain.Optimise.InSleepMode);
        // Sleep disables the animator, sight and actor controller. Moving back beside the player
        // wakes the crew member within one frame and re-enables all three.
        Assert.False(brain.Animator.enabled || brain.Sight.activeSelf || brain.ActorController.enabled);

        brain.transform.position = main.PlayerObject.transform.position + new Vector3(3f, 0f, 0f);
        Game.Run("");
        Assert.False(brain.Optimise.InSleepMode);
        Assert.True(brain.Animator.enabled && brain.Sight.activeSelf && brain.ActorController.enabled);
    }

    /// <summary>
    /// A node that counts its runs and always succeeds, so the test can see which injected state
    /// the brain picks.
    /// </summary>
    private class Succeeds : BehaviourNode
    {
        public int Runs;

        public override eNodeResult Execute(AITracker tracker, StringBuilder trace = null)
        {
            Runs++;
            return eNodeResult.Success;
        }

        /// <summary>
        /// Adds nothing to the trace.
        /// </summary>
        public override void ToString(StringBuilder sb, int indent)
        {
        }
    }

    [Fact]
    public void TheBrainRunsTheFirstBehaviourThatSucceeds()
    {
        MainScript main = Game.Boot();
        AITracker tracker = MakeCrew(main, eCrewType.Bruce_v2, Vector3.zero).GetComponent<AITracker>();
        Succeeds first = new Succeeds(), second = new Succeeds();
        tracker.AIStates.AddState("first", first);
        tracker.AIStates.AddState("second", second);
        // Over three frames, the first injected state runs every frame and the second never runs,
        // so evaluation stops at the first state that succeeds.
        Game.Run("", 3);

        Assert.True(tracker.HasState("break_crew_lock") && tracker.HasState("first"));
        Assert.False(tracker.HasState("dance"));
        Assert.Equal(3, first.Runs);
        Assert.Equal(0, second.Runs);
        StringBuilder trace = new StringBuilder();
        // A state machine with no children fails and writes "No children" to the trace.
        Assert.Equal(eNodeResult.Fail, new StateMachine().Execute(tracker, trace));
        Assert.Contains("No children", trace.ToString());
    }

    [Fact]
    public void AStatusWidgetIsRemovedWhenItsCrewMemberDies()
    {
        Game.Boot();
        // A bare status widget with a follow component gets its Follower set after one frame, and
        // after OnCrewDie it is destroyed by the next frame.
        CrewStatusUI status = new GameObject("status").AddComponent<CrewStatusUI>();
        status.gameObject.AddComponent<dfFollowObject>();
        Game.Run("");
        Assert.NotNull(status.Follower);
        status.OnCrewDie();
        Game.Run("");
        Assert.False(status);
    }
}
