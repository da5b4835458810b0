/*
 * Shows one symbol as a picture drawn by DrawingService into ImageObject, plus its upper-cased
 * name. A null symbol leaves the view untouched, and a null name leaves the text as it was.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UISymbolBase : MonoBehaviour
{   
    public Image ImageObject;
    public Text TextObject;

    // Start is called before the first frame update
    void Start()
    {   
    }


    // Update is called once per frame
    void Update()
    {    
    }

    public virtual void Initialize(Symbol symbol)
    {
        if (symbol == null)
        {
            return;
        }

        DrawingService drawingService = Injector.Resolve<DrawingService>();
        drawingService.DrawPrepared(symbol, this.ImageObject.transform, this.ImageObject.gameObject);

        if (symbol.Name != null)
        {
            // A fixed en-US culture keeps the casing the same whatever the device locale.
            TextObject.text = symbol.Name.ToUpper(new System.Globalization.CultureInfo("en-US", false));
        }
    }
}
