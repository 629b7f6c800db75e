// A plain stand-in for Celeste, its engine Monocle and its mod loader Everest.
using System.Collections;
using Microsoft.Xna.Framework;

namespace Monocle {
    public static class Engine {
        /// <summary>
        /// DeltaTime stays fixed at one sixtieth here, whereas Monocle's Engine recomputes it each
        /// frame.
        /// </summary>
        public static float DeltaTime = 1 / 60f;
        public static Celeste.Level Scene;
    }

    public static class Ease {
        public delegate float Easer(float t);
        public static Easer CubeInOut = t => t < 0.5f ? 4 * t * t * t : 1 - MathF.Pow(2 - 2 * t, 3) / 2;
    }

    public class Camera { public Vector2 Position; }
    public class StateMachine { public int State; public bool Locked; }
    public class Sprite { public void Play(string id) { } }

    public class Entity {
        public Vector2 Position;
        public List<Coroutine> Coroutines = new();
        public void Add(Coroutine coroutine) => Coroutines.Add(coroutine);
    }

    public class Tracker : List<Entity> {
        public T GetEntity<T>() where T : Entity => this.OfType<T>().FirstOrDefault();
    }

    public class Coroutine(IEnumerator routine) {
        private readonly Stack<IEnumerator> running = new([routine]);
        private float wait;
        public void Update() {
            if (wait > 0) { wait -= Engine.DeltaTime; return; }
            while (running.TryPeek(out IEnumerator top)) {
                if (!top.MoveNext()) running.Pop();
                else if (top.Current is IEnumerator inner) running.Push(inner);
                else { wait = top.Current as float? ?? 0; return; }
            }
        }
    }
}

namespace Celeste {
    using Monocle;

    public class Session {
        public HashSet<string> Flags = new();
        public void SetFlag(string flag) => Flags.Add(flag);
    }

    public class Level {
        public Camera Camera = new();
        public Session Session = new();
        public bool PauseLock;
        public Tracker Entities = new();
        public Tracker Tracker => Entities;
        /// <summary>
        /// The entity joins at once and OnBegin runs inside Add, unlike Monocle's Scene, which
        /// queues added entities until its next list update.
        /// </summary>
        public void Add(Entity entity) {
            Entities.Add(entity);
            if (entity is CutsceneEntity cutscene) { cutscene.Level = this; cutscene.OnBegin(this); }
        }
        public void Update() {
            foreach (var entity in Entities.ToArray()) foreach (var coroutine in entity.Coroutines) coroutine.Update();
        }
    }

    public class Player : Entity {
        public const int StNormal = 0, StDummy = 11;
        public StateMachine StateMachine = new();
        public Sprite Sprite = new();
        public bool ForceCameraUpdate, DummyAutoAnimate;
    }

    public class CutsceneNode(string name) : Entity {
        public string Name = name;
        public static CutsceneNode Find(string name) => Engine.Scene.Entities.OfType<CutsceneNode>().FirstOrDefault(node => node.Name == name);
    }

    public abstract class CutsceneEntity : Entity {
        public Level Level;
        public abstract void OnBegin(Level level);
        public abstract void OnEnd(Level level);
        public void EndCutscene(Level level, bool removeSelf) {
            OnEnd(level);
            if (removeSelf) level.Entities.Remove(this);
        }
    }
}

namespace Celeste.Mod {
    public enum LogLevel { Info }
    /// <summary>
    /// SetLogLevel does nothing here, whereas Everest's Logger stores the level for the tag.
    /// </summary>
    public static class Logger { public static void SetLogLevel(string tag, LogLevel level) { } }

    public class EverestModuleSettings { }
    public class EverestModuleSession { }
    public class EverestModuleSaveData { }

    public abstract class EverestModule {
        public EverestModuleSettings _Settings;
        public EverestModuleSession _Session;
        public EverestModuleSaveData _SaveData;
        public abstract Type SettingsType { get; }
        public abstract Type SessionType { get; }
        public abstract Type SaveDataType { get; }
        public abstract void Load();
        public abstract void Unload();
    }
}

namespace Celeste.Mod.Entities {
    public class CustomEventAttribute(string id) : Attribute { public string ID = id; }
}
