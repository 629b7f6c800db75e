/*
 * Settings class named by SettingsType, which declares no options.
 */
namespace Celeste.Mod.WhirlingInRags;

public class WhirlingInRagsModuleSettings : EverestModuleSettings {
}
