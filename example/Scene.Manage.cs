// Builds the card and category management panels of the scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The card and category panels, the card chooser and printing.
    /// </summary>
    static void BuildManagement(UIState uiState)
    {
    }
}
