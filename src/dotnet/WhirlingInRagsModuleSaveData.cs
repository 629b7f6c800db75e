/*
 * Save-data class named by SaveDataType, which declares no fields.
 */
namespace Celeste.Mod.WhirlingInRags;

public class WhirlingInRagsModuleSaveData : EverestModuleSaveData {
}
