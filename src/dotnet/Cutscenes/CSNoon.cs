/*
 * Runs the scripted noon scene for the WhirlingInRags/Noon event. It seats the player in the dummy
 * state, pans the camera up to the PanUpTarget node, and sets session flags in order with
 * two-second waits. It then pans back and ends. OnEnd restores normal control and sets a final
 * flag, while PanCamera eases the camera across frames.
 */
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;
using System;
using System.Collections;

namespace Celeste.Mod.WhirlingInRags.Cutscenes;

[CustomEvent("WhirlingInRags/Noon")]
public class CSNoon : CutsceneEntity {
    public override void OnBegin(Level level) {
        Add(new Coroutine(Cutscene(level)));
    }

    private IEnumerator Cutscene(Level level)
    {
        Player player = level.Tracker.GetEntity<Player>();
        // Without a tracked player the coroutine stops here and never calls EndCutscene.
        if (player is null) yield break;

        player.ForceCameraUpdate = true;
        player.StateMachine.State = Player.StDummy; // Force dummy state
        player.StateMachine.Locked = false;
        // PauseLock keeps the game from being paused until OnEnd clears it.
        level.PauseLock = true;
        level.Session.SetFlag("WhirlingInRagsNoonStart");

        player.DummyAutoAnimate = false; // Prevent auto-idle flag
        player.Sprite.Play("sitDown");

        player.ForceCameraUpdate = false;

        yield return 2f;

        CutsceneNode targetNode = CutsceneNode.Find("PanUpTarget");
        // The start position is saved before the pan so the camera can return to it at the end.
        var cameraPos = level.Camera.Position;

        yield return PanCamera(targetNode.Position, 2f);

        level.Session.SetFlag("WhirlingInRagsNoonFade");

        yield return 2f;

        level.Session.SetFlag("WhirlingInRagsNoonSun");

        yield return 2f;

        player.DummyAutoAnimate = true;

        yield return PanCamera(cameraPos, 2f);

        yield return null;

        EndCutscene(level, true);
    }

    public override void OnEnd(Level level) {
        Player player = level.Tracker.GetEntity<Player>();
        if (player is null) return;

        player.StateMachine.State = Player.StNormal;
        player.StateMachine.Locked = false;
        level.PauseLock = false;
        level.Session.SetFlag("WhirlingInRagsNoonEnd");
    }

    private IEnumerator PanCamera(Vector2 to, float duration, Ease.Easer ease = null) {
        ease ??= Ease.CubeInOut;
        Vector2 from = Level.Camera.Position;
        // t grows by each frame's share of duration. With duration 2 and a 1/60 s frame it grows
        // by 1/120 per frame, so the pan takes about 120 frames.
        for (float t = 0; t < 1f; t += Engine.DeltaTime / duration) {
            yield return null;
            // The easer turns linear progress into the interpolation factor. The yield comes
            // first, so each step lands on a new frame.
            Level.Camera.Position = from + (to - from) * ease(Math.Min(t, 1f));
        }
    }
}
