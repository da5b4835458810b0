// Builds the saved sequences and tasks panels of the scene.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// PanelSequenceList, PanelEditMain, PanelNewTask, PanelEditTask, PanelTaskList and PanelMyTaskList.
    /// </summary>
    static void BuildSequences(UIState uiState)
    {
        // The editor strip for saved sequences. Strip reads MainStrip, so Build must call
        // BuildMain before this method.
        UIPanelSequence editSequence = Strip<UIPanelSequence>(uiState.PanelEditMain.transform);
        // With a sequence and a null task, the save button calls SaveSequence rather than
        // SaveTaskSequence.
        editSequence.ButtonLine = SequenceButtons(editSequence.transform, editSequence, null);
        GameObject sequenceCard = CardPrefab<UICardSequenceItem>("SequenceCard");
        sequenceCard.GetComponent<UICardSequenceItem>().ReadOnly = true;
        // The "A" mark is a child of the card prefab, so it is part of every row card built from
        // that prefab.
        UICardAndButton and = Btn("ButtonAnd", sequenceCard.transform, "A", null).gameObject.AddComponent<UICardAndButton>();
        and.ThisButton = and.gameObject;
        // Rows of the saved-sequence list show sequenceCard. The edit strip is passed as the
        // list's PanelSequenceInit.
        UIPanelSequences sequences = List<UIPanelSequences>(uiState.PanelSequenceList,
            RowPrefab<UIPanelSequenceRow, UIButtonSequenceRow>("SequenceRow", sequenceCard), editSequence.transform);
        // The main strip and the edit strip share one array, so a save from either refreshes the
        // saved-sequence list.
        MainStrip.RefreshAfterSave = editSequence.RefreshAfterSave = new[] { sequences.transform };

        Transform newTask = uiState.PanelNewTask.transform;
        UIPanelCategories categories = Make("Categories", newTask).AddComponent<UIPanelCategories>();
        categories.ButtonCategoryPrefab = CategoryButtonPrefab();
        categories.ContentGO = Make("Content", categories.transform).transform;
        UIPanelTasks cards = Make("Cards", newTask).AddComponent<UIPanelTasks>();
        cards.ButtonSymbolPrefab = CardPrefab<UICardButtonTaskItem>("ButtonCard");
        cards.ContentGO = Make("Content", cards.transform).transform;
        // The category buttons of the new-task panel drive the cards of this panel, not the main
        // cards panel.
        categories.SymbolsPanel = cards.transform;
        // Build copies these lists into UIGlobal's refresh arrays, so these panels are refreshed
        // along with the main ones.
        CardPanels.Add(cards.gameObject);
        CategoryPanels.Add(categories.gameObject);
        UIPanelTask task = Strip<UIPanelTask>(newTask);
        // A non-null task makes the save button call SaveTaskSequence.
        task.ButtonLine = SequenceButtons(task.transform, null, task);
        // Cards picked in the new-task panel go to this task strip, not to MainStrip.
        cards.SequencePanel = task.transform;
        UIPanelTask editTask = Strip<UIPanelTask>(uiState.PanelEditTask.transform);
        editTask.ButtonLine = SequenceButtons(editTask.transform, null, editTask);

        GameObject taskCard = CardPrefab<UICardTaskButtonSelect>("TaskCard");
        // The "Check" toggle on a task card has its own Image. Its unselected colour is gray.
        UICategorySelectButton check = Make("Check", taskCard.transform).AddComponent<UICategorySelectButton>();
        check.gameObject.AddComponent<Image>();
        check.NotSelectedColor = Color.gray;
        Label("Text", check.transform, "Done");
        GameObject taskRow = RowPrefab<UIPanelTaskSequenceRow, UIButtonTaskSequenceRow>("TaskRow", taskCard);
        // Both task lists share one row prefab and open the same edit-task strip.
        Transform[] taskLists =
        {
            List<UIPanelTaskSequences>(uiState.PanelTaskList, taskRow, editTask.transform).transform,
            List<UIPanelMyTaskSequences>(uiState.PanelMyTaskList, taskRow, editTask.transform).transform,
        };
        // Saving a new or an edited task refreshes both task lists.
        task.RefreshAfterSave = editTask.RefreshAfterSave = taskLists;
    }

    /// <summary>
    /// Adds a "Strip" child of type T with its own "Content" container. It copies the card prefab
    /// from MainStrip, so BuildMain must run first; with MainStrip still null, this line throws a
    /// NullReferenceException.
    /// </summary>
    static T Strip<T>(Transform panel) where T : UIPanelCard
    {
        T strip = Make("Strip", panel).AddComponent<T>();
        strip.ItemSequenceSymbolPrefab = MainStrip.ItemSequenceSymbolPrefab;
        strip.ContentGO = Make("Content", strip.transform).transform;
        return strip;
    }

    /// <summary>
    /// Adds a "List" child of type T to the panel, with a "Content" container for the rows. The
    /// editor given here is stored as PanelSequenceInit.
    /// </summary>
    static T List<T>(GameObject panel, GameObject rowPrefab, Transform editor) where T : UIPanelSequences
    {
        T list = Make("List", panel.transform).AddComponent<T>();
        list.PanelSequenceRowPrefab = rowPrefab;
        list.Content = Make("Content", list.transform).transform;
        list.PanelSequenceInit = editor;
        return list;
    }

    /// <summary>
    /// A list row: its cards and the play, edit and delete buttons.
    /// </summary>
    static GameObject RowPrefab<TRow, TButton>(string name, GameObject card) where TRow : UIPanelSequenceRow where TButton : UIButtonSequenceRow
    {
        // The row is made under the inactive Prefabs object, so the row prefab and its components
        // stay asleep.
        TRow row = Make(name, Prefabs).AddComponent<TRow>();
        row.SequenceContent = Make("Cards", row.transform).transform;
        row.SequenceCard = card;
        row.RowButtonsPanel = Make("Buttons", row.transform);
        // Each action names both the button and its handler. For example, "Play" gives ButtonPlay,
        // labelled "Play", wired to TButton.PlaySequence.
        foreach (string action in new[] { "Play", "Edit", "Delete" })
        {
            TButton button = Btn("Button" + action, row.RowButtonsPanel.transform, action, null).gameObject.AddComponent<TButton>();
            button.SequenceRow = row.gameObject;
            // GetMethod finds only public methods. If TButton lacks one, method is null and
            // CreateDelegate throws an ArgumentNullException.
            MethodInfo method = typeof(TButton).GetMethod(action + "Sequence");
            // The delegate is bound to this button instance, so each click runs the handler of the
            // button that was pressed.
            button.GetComponent<Button>().onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), button, method));
        }
        return row.gameObject;
    }
}
