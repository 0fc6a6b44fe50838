// A plain stand-in for the game: what src/Patch.cs calls, and the game's part of a start.
using System.Reflection;
using System.Runtime.CompilerServices;
using RimWorld;
using Verse;
using Verse.AI;

// Runs the mod's startup-marked class constructors, builds a pawn from the arguments, prints each
// gizmo's label and presses it, then prints the pawn's job.
foreach (var type in Assembly.LoadFrom("Assemblies/StopGizmo.dll").GetTypes())
{
    if (type.IsDefined(typeof(StaticConstructorOnStartup), false))
        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
}
var pawn = new Pawn { Faction = new Faction { isPlayer = args.FirstOrDefault() == "player" } };
pawn.jobs = new JobTracker { curJob = args.ElementAtOrDefault(1), jobQueue = new(args.Skip(2)) };
foreach (Command_Action gizmo in pawn.GetGizmos())
{
    Console.WriteLine(gizmo.defaultLabel);
    gizmo.action?.Invoke();
}
Console.WriteLine(pawn.jobs.curJob ?? "idle");

namespace Verse
{
    public class StaticConstructorOnStartup : Attribute { }
    public class Gizmo { }

    public class Command_Action : Gizmo
    {
        public string defaultLabel, defaultDesc;
        public UnityEngine.Texture2D icon;
        public KeyBindingDef hotKey;
        public Action action;
    }

    public class KeyBindingDef
    {
        public static KeyBindingDef Named(string defName) => new();
    }

    public static class ContentFinder<T> where T : new()
    {
        public static T Get(string path) => new T();
    }

    public class Pawn
    {
        public Faction Faction;
        public JobTracker jobs;
        public virtual IEnumerable<Gizmo> GetGizmos() => new[] { new Command_Action { defaultLabel = "Draft" } };
    }
}

namespace Verse.AI
{
    public enum JobCondition { InterruptForced }

    public class JobTracker
    {
        public string curJob;
        public Queue<string> jobQueue;
        public void EndCurrentJob(JobCondition condition) => curJob = jobQueue.Count > 0 ? jobQueue.Dequeue() : null;
    }
}

namespace RimWorld
{
    public class Faction
    {
        public bool isPlayer;
        public bool IsPlayerSafe() => isPlayer;
    }
}

namespace UnityEngine
{
    public class Texture2D { }
}
