using UnityEngine;
using UnityEngine.UI;

/*
 * Create same panel for new cards
 */
public class UIPanelCardNew : UIPanelCard
{

    // Start is called before the first frame update
    void Start()
    {
        // The edit item gets the stored card before anything is typed into it.
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
    }

    //inicializuj novu kartu
    public void Initialize()
    {
        Symbol symbol = new Symbol();
        symbol.IsCustom = true;

        // force replaces any symbol already held, so the panel starts from a blank card.
        ResetSymbol(symbol, true);
    }

    public override void Refresh(IDrawable symbol)
    {
        ResetSymbol((Symbol)symbol);
    }

    /// <summary>
    /// Reuses the single edit item already in the panel instead of instantiating one; without force
    /// an existing symbol is kept and only the display is reset.
    /// </summary>
    public void ResetSymbol(Symbol symbol, bool force = false)
    {
        var uiCardSequenceItemEdit = GetComponentInChildren<UICardSequenceItemEdit>();
        uiCardSequenceItemEdit.SetPanelCard(this);

        // The reused item is queued only once, so Clear would destroy it.
        if (_symbolGOs.Count == 0)
        {
            _symbolGOs.Enqueue(uiCardSequenceItemEdit.gameObject);
        }
        
        if (_symbols.Count == 0)
        {
            // The symbol is wrapped in a new SequenceSymbol before storing.
            _symbols.Add(new SequenceSymbol(symbol));
        }
        else if (force)
        {
            _symbols[0] = new SequenceSymbol(symbol);
        }
        // The item edits the stored card itself, so a name typed into it is saved.
        uiCardSequenceItemEdit.Initialize(_symbols[0]);

        var inputText = uiCardSequenceItemEdit.gameObject.GetComponentInChildren<InputField>();
        if (inputText != null)
        {
            inputText.text = symbol.Name;
        }
    }
}
