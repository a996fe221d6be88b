using UnityEngine;

/// <summary>
/// The font materials of one language's font folder, loaded by LanguageWizard from TmProFonts/{folder}/MaterialPack.
/// </summary>
public class FontMaterialPack : ScriptableObject
{
}
