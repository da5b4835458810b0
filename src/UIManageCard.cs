using UnityEngine;
using UnityEngine.UI;

/**
 * Handles the changing cards
 */
public class UIManageCard : MonoBehaviour
{
    public GameObject PanelCard;
    public GameObject PanelCategoriesPicker;
    public GameObject[] RefreshCardList = new GameObject[3];

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //save card, used after a change in the Card Panel
    public void SaveCard()
    {
        Symbol symbol = PanelCard.GetComponent<UIPanelCard>().GetCard();
        App app = Injector.Resolve<App>();

        // Id "-1" marks a card not yet in the app: it is added and linked to the chosen
        // categories; otherwise it is updated everywhere it appears.
        if (symbol.Id == "-1")
        {
            app.AddSymbol(symbol);
            symbol.Sound = symbol.Sound_SK = UIAudioRecorder.FollowId(symbol.Sound_SK, symbol.Id, UIAudioRecorder.GetCustomAudioPath);

            foreach (Category category in PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().GetSelectedCategories())
            {
                category.AddSymbol(symbol);
            }
        }
        else
        {
            app.UpdateSymbol(symbol, false);
            app.UpdateSymbolInCategories(symbol);
        }

        // Like UIPanelSymbolNew.AddSymbol, a custom card's photo is stored where its picture is read.
        if (symbol.IsCustom && symbol.GetTexture() != null)
        {
            symbol.Image1 = symbol.Image2 = "s" + symbol.Id;
            UIPanelCardNew2.SaveTextureToFile(symbol.GetTexture(), DrawingService.GetCustomPicturePath(symbol.Image1, true));
        }
        app.SaveConfig();

        // replace symbol in all panels with same symbol (panel /category/search/filter results)
        foreach (GameObject refreshObj in RefreshCardList)
        {
            refreshObj.GetComponent<IRefreshable>().SetNeedRefresh();
            refreshObj.GetComponent<IRefreshable>().RefreshContent();
        }
    }
}
