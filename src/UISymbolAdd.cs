using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button that preselects its category in the new symbol panel.
/// </summary>
public class UISymbolAdd : MonoBehaviour
{
    public GameObject PanelSymbolNew;
    private Category _category;

    // Start is called before the first frame update
    void Start()
    {

    }

   // Update is called once per frame
    void Update()
    {   
    }

    public void Initialize(Category category)
    {   
        this._category = category;
    }

    public void OnClick()
    {
        // Initialize must run first, or the category is null and this throws.
        this.PanelSymbolNew.GetComponent<UIPanelSymbolNew>().SetSelectedCategory(this._category.Id);
    }
}
