/*
 * Shows one saved sequence as a row of read-only cards, one per stored symbol, and passes the
 * model to the row's buttons. DeleteSequence asks the sequence list, resolved from the Injector
 * during Initialize, to remove the row by the id stored here.
 */
using UnityEngine;

public class UIPanelSequenceRow : MonoBehaviour
{
    public Transform SequenceContent;
    
    public GameObject SequenceCard;
    
    public GameObject RowButtonsPanel;
    
    protected int _sequenceId;

    protected UIPanelSequences _uiPanelSequences;

    protected App _app;

    public void Initialize(SequenceModel sequenceModel)
    {
        // Resolved on every Initialize, so the list must already be bound, which UIPanelSequences
        // does in its Awake.
        _uiPanelSequences = Injector.Resolve<UIPanelSequences>();
        _app = Injector.Resolve<App>();
        _sequenceId = sequenceModel.id;
        var symbols = SequenceModel.getSequenceSymbols(sequenceModel.id);
        var localizationService = Injector.Resolve<LocalizationService>();
        foreach (var sequenceSymbol in symbols)
        {
            var sequenceItem = Instantiate(
                    SequenceCard,
                    SequenceContent)
                .GetComponent<UICardSequenceItem>();
            // A symbol with a null or empty name gets the translation of its Locale key; this is
            // written into the symbol object before the card is initialised.
            if (sequenceSymbol.Name == null || sequenceSymbol.Name.Length == 0)
            {
                sequenceSymbol.Name = localizationService.Translate(sequenceSymbol.Locale);
            }

            sequenceItem.Initialize(sequenceSymbol);
        }
        var buttons = RowButtonsPanel.GetComponentsInChildren<UIButtonSequenceRow>();
        foreach (var button in buttons)
        {
            button.Initialize(sequenceModel);
        }
    }

    public int GetId()
    {
        return _sequenceId;
    }

    public virtual void DeleteSequence()
    {
        _uiPanelSequences.DeleteSequence(_sequenceId);
    }
}
