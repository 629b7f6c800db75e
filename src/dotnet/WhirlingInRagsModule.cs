/*
 * Registers the mod with Everest. The Type overrides tell the loader which settings, session and
 * save-data classes to create, and the static properties return those instances cast to their own
 * types through the singleton that the constructor sets.
 */
using System;

namespace Celeste.Mod.WhirlingInRags;

public class WhirlingInRagsModule : EverestModule {
    public static WhirlingInRagsModule Instance { get; private set; }

    public override Type SettingsType => typeof(WhirlingInRagsModuleSettings);
    /// <summary>
    /// Instance must already be set by the constructor, or this throws.
    /// </summary>
    public static WhirlingInRagsModuleSettings Settings => (WhirlingInRagsModuleSettings) Instance._Settings;

    public override Type SessionType => typeof(WhirlingInRagsModuleSession);
    public static WhirlingInRagsModuleSession Session => (WhirlingInRagsModuleSession) Instance._Session;

    public override Type SaveDataType => typeof(WhirlingInRagsModuleSaveData);
    public static WhirlingInRagsModuleSaveData SaveData => (WhirlingInRagsModuleSaveData) Instance._SaveData;

    public WhirlingInRagsModule() {
        Instance = this;
        Logger.SetLogLevel(nameof(WhirlingInRagsModule), LogLevel.Info);
    }

    public override void Load() {
    }

    public override void Unload() {
    }
}
