// Builds the saved sequences and tasks panels of the scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// PanelSequenceList, PanelEditMain, PanelNewTask, PanelEditTask, PanelTaskList and PanelMyTaskList.
    /// </summary>
    static void BuildSequences(UIState uiState)
    {
    }
}
