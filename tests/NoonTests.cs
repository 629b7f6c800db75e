/*
 * Runs the Noon cutscene on the stub level and checks two things. After the first update, the
 * player is in the dummy state and pause is locked. The camera sits on the PanUpTarget node when
 * the fade flag first appears, then returns to the origin, with control and pause restored and the
 * end flag set.
 */
using Celeste;
using Celeste.Mod.WhirlingInRags.Cutscenes;
using Microsoft.Xna.Framework;
using Xunit;

public class NoonTests {
    [Fact]
    public void NoonPansUpToNodeAndBack() {
        Level level = new();
        Monocle.Engine.Scene = level;
        Player player = new();
        level.Add(player);
        level.Add(new CutsceneNode("PanUpTarget") { Position = new(40, -180) });
        CSNoon noon = new();
        level.Add(noon);
        level.Update();
        Assert.Equal(Player.StDummy, player.StateMachine.State);
        Assert.True(level.PauseLock);
        Vector2? atFade = null;
        // 3600 frames is one minute at the stub's fixed step, so a cutscene that never removes
        // itself cannot hang the test.
        for (int frame = 0; frame < 3600 && level.Entities.Contains(noon); frame++) {
            level.Update();
            if (level.Session.Flags.Contains("WhirlingInRagsNoonFade")) atFade ??= level.Camera.Position;
        }
        Assert.True(Vector2.Distance(atFade.Value, new(40, -180)) < 0.01f);
        Assert.True(level.Camera.Position.Length() < 0.01f);
        Assert.Equal(Player.StNormal, player.StateMachine.State);
        Assert.False(level.PauseLock);
        Assert.Contains("WhirlingInRagsNoonEnd", level.Session.Flags);
    }
}
