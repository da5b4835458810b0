/*
 * Shows one saved task as a row. It creates a UICardTaskButtonSelect per stored symbol, giving
 * each its index, the task and the card before it, then initialises the row's task buttons. It
 * finds its list through the parent hierarchy instead of the Injector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelTaskSequenceRow : UIPanelSequenceRow
{
    public void Initialize(TaskModel taskModel)
    {
        // The row must be instantiated under a UIPanelTaskSequences, or this is null.
        _uiPanelSequences = GetComponentInParent<UIPanelTaskSequences>();
        _app = Injector.Resolve<App>();
        _sequenceId = taskModel.id;
        var symbols = TaskModel.getTaskSymbols(taskModel.id);
        var localizationService = Injector.Resolve<LocalizationService>();
        // The first card gets null. With three symbols, card 1 gets card 0 and card 2 gets card 1.
        UICardTaskButtonSelect prev = null;
        for (int i = 0; i < symbols.Length; i++)
        {
            var sequenceItem = Instantiate(
                    SequenceCard,
                    SequenceContent)
                .GetComponent<UICardTaskButtonSelect>();
            TaskSymbol symbol = symbols[i];
            // A symbol with a null or empty name gets the translation of its Locale key.
            if (symbol.Name == null || symbol.Name.Length == 0)
            {
                symbol.Name = localizationService.Translate(symbol.Locale);
            }
            sequenceItem.Initialize(symbol, i, taskModel, prev, false);
            prev = sequenceItem;
        }
        var buttons = RowButtonsPanel.GetComponentsInChildren<UIButtonTaskSequenceRow>();
        foreach (var button in buttons)
        {
            button.Initialize(taskModel);
        }
    }

    /// <summary>
    /// Goes to the task list, which deletes through TaskModel.
    /// </summary>
    public override void DeleteSequence()
    {
        ((UIPanelTaskSequences) _uiPanelSequences).DeleteSequence(_sequenceId);
    }
}
