/*
 * Registers Harmony patches once at game startup and extends a pawn's gizmo list with a Stop
 * command. The postfix re-yields every original gizmo unchanged. Only for pawns of the player's
 * faction does it then append a command whose action force-interrupts the current job, so the job
 * tracker can move on to any queued job.
 */
using System.Collections.Generic;
using RimWorld;
using Verse;
using Verse.AI;
using HarmonyLib;

namespace StopGizmo
{
    // use this for inject the program
    [StaticConstructorOnStartup]
    public static class Patch
    {
        static Patch()
        {
            var harmony = new Harmony("Quanotec.StopGizmo");
            // PatchAll applies every HarmonyPatch class in this assembly, including the postfix
            // below.
            harmony.PatchAll();
        }
    }

    // Patch of getting gizmos
    [HarmonyPatch(typeof(Pawn), nameof(Pawn.GetGizmos))]
    public static class Pawn_GetGizmos_Patch
    {
        // Postfix patch
        // use postfix for addtional functions/actions that don't affact base program
        public static IEnumerable<Gizmo> Postfix(IEnumerable<Gizmo> values, Pawn __instance)
        {
            // 遍历并返回方法的执行结果
            foreach (var value in values)
            {
                // Yielding the originals first keeps existing buttons in their order, with Stop
                // always last.
                yield return value;
            }

            // 只允许玩家阵营的角色显示Gizmo
            if (__instance?.Faction?.IsPlayerSafe() == true)
            {
                // 声明本Gizmo
                Command_Action stop = new Command_Action();
                stop.defaultLabel = "Stop"; // Gizmo名称
                stop.defaultDesc = "Stop current activity. If jobs are queued, will proceed to next job."; // Gizmo描述
                stop.icon = ContentFinder<UnityEngine.Texture2D>.Get("stop"); // Gizmo图标
                stop.hotKey = KeyBindingDef.Named("StopGizmo_Stop");
                stop.action = delegate
                {
                    // With no job tracker or no current job, pressing Stop does nothing.
                    if (__instance.jobs != null && __instance.jobs.curJob != null)
                    {
                        // JobCondition.InterruptForced为强制中断
                        __instance.jobs.EndCurrentJob(JobCondition.InterruptForced);
                    }
                };
                yield return stop;
            }
        }
    }
}
