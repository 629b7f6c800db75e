/*
 * Loads the mod, puts a player and a PanUpTarget node at the x and y taken from the first two
 * arguments, and starts the type tagged with CustomEvent ID WhirlingInRags/Noon. It then steps the
 * level until that cutscene leaves it, printing the camera and flags every 60 frames and at the
 * end.
 */
#:project ../src/dotnet/WhirlingInRags.csproj
// Does Everest's part: loads the mod, then plays its Noon event.
using System.Reflection;
using Celeste;
using Celeste.Mod.Entities;
using Celeste.Mod.WhirlingInRags;
using Monocle;

new WhirlingInRagsModule().Load();
Level level = new();
Engine.Scene = level;
level.Add(new Player());
level.Add(new CutsceneNode("PanUpTarget") { Position = new(float.Parse(args[0]), float.Parse(args[1])) });
var noon = (CutsceneEntity) Activator.CreateInstance(typeof(WhirlingInRagsModule).Assembly.GetTypes()
    .First(type => type.GetCustomAttribute<CustomEventAttribute>() is { ID: "WhirlingInRags/Noon" }))!;
level.Add(noon);
for (int frame = 1; level.Entities.Contains(noon); frame++) {
    level.Update();
    if (frame % 60 == 0) Print();
}
Print();
void Print() => Console.WriteLine($"camera {level.Camera.Position} flags {string.Join(' ', level.Session.Flags)}");
