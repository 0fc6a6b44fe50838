/*
 * Checks that the gizmo list ends with Stop only for player pawns, and that pressing Stop moves to
 * the next queued job, starts nothing when no job is running, and throws nothing when the pawn has
 * no job tracker.
 */
using System.Runtime.CompilerServices;
using RimWorld;
using StopGizmo;
using Verse;
using Verse.AI;

[TestClass]
public class PatchTests
{
    // Starts the mod as the game does, then presses the last gizmo.
    static string Press(Pawn pawn)
    {
        // The runtime runs a static constructor at most once, so calling this from every test is
        // harmless.
        RuntimeHelpers.RunClassConstructor(typeof(Patch).TypeHandle);
        var gizmos = pawn.GetGizmos().Cast<Command_Action>().ToArray();
        // For non-player pawns the last gizmo is the stub's Draft, whose action is null, so
        // nothing runs.
        gizmos.Last().action?.Invoke();
        return string.Join(" ", gizmos.Select(gizmo => gizmo.defaultLabel));
    }

    static Pawn PlayerPawn(params string[] jobs) => new Pawn
    {
        Faction = new Faction { isPlayer = true }, jobs = new JobTracker { curJob = jobs[0], jobQueue = new(jobs.Skip(1)) }
    };

    [TestMethod]
    public void OnlyPlayerPawnsGetStopLast()
    {
        Assert.AreEqual("Draft Stop", Press(PlayerPawn("Haul")));
        Assert.AreEqual("Draft", Press(new Pawn { Faction = new Faction() }));
        Assert.AreEqual("Draft", Press(new Pawn()));
    }

    [TestMethod]
    public void StopEndsOnlyACurrentJob()
    {
        var pawn = PlayerPawn("Mine", "Haul");
        Press(pawn);
        Assert.AreEqual("Haul", pawn.jobs.curJob);
        pawn = PlayerPawn(null, "Cook");
        Press(pawn);
        Assert.IsNull(pawn.jobs.curJob);
        pawn.jobs = null;
        Press(pawn);
    }
}
