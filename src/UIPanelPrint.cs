/*
 * Initialize adds a card view for each symbol in App under Content, built from CardTemplate;
 * earlier views are not removed here, so a second call adds another full set.
 */
using UnityEngine;

public class UIPanelPrint : MonoBehaviour
{
    public RenderTexture renderTexture;

    public Transform Content;
    public GameObject CardTemplate;

    void Start() {}

    public void Initialize()
    {
        App app = Injector.Resolve<App>();
        foreach (Symbol symbol in app.Symbols)
        {
            GameObject symbolViewGO = Instantiate(CardTemplate, Content);
            UISymbolBase uiSymbolBase = symbolViewGO.GetComponent<UISymbolBase>();
            uiSymbolBase.Initialize(symbol);
        }
    }

    void Update() {}
}
