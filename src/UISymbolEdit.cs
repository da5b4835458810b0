/*
 * Holds the symbol being edited and shows its picture and upper-cased name in both the label and
 * the input field. GetCard creates a blank custom symbol with Id "-1" when none is held or
 * forceNew is set, so callers always get a symbol. UpdateName writes the input's text into that
 * symbol, and Clear swaps in a fresh blank symbol and redraws it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

public class UISymbolEdit : MonoBehaviour
{
    public Transform ImageContainer;
    public Text Text;
    public GameObject Input;

    protected Symbol _symbol;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Initialize()
    {
    }

    public void Initialize(Symbol symbol)
    {
        this._symbol = symbol;

        DrawingService drawingService = Injector.Resolve<DrawingService>();
        drawingService.DrawPrepared(symbol, this.ImageContainer, this.ImageContainer.gameObject);

        if (symbol.Name != null)
        {
            this.Text.text = symbol.Name.ToUpper(new System.Globalization.CultureInfo("en-US", false));
            // The input shows the upper-cased label text rather than the raw name.
            this.Input.GetComponent<InputField>().text = this.Text.text;
        }
    }

    public void UpdateName()
    {
        InputField inputField = this.gameObject.GetComponentInChildren<InputField>();

        // Without a child InputField, the name is left unchanged.
        if (inputField == null)
        {
            return;
        }

        Symbol card = this.GetCard();

        card.Name = inputField.text;
    }

    public Symbol GetCard(bool forceNew = false)
    {
        if (this._symbol == null || forceNew)
        {
            this._symbol = new Symbol();
            this._symbol.Id = "-1";
            this._symbol.IsCustom = true;
        }

        return this._symbol;
    }

    public void Clear()
    {
        // With nothing held, there is nothing to clear, so no blank symbol is created.
        if (this._symbol == null)
        {
            return;
        }

        this._symbol = this.GetCard(true);
        this.Initialize(this._symbol);
    }
}
