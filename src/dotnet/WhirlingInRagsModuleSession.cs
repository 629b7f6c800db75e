/*
 * Session class named by SessionType, which declares no fields.
 */
namespace Celeste.Mod.WhirlingInRags;

public class WhirlingInRagsModuleSession : EverestModuleSession {
}
