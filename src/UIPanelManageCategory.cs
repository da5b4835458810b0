using UnityEngine;
public class UIPanelManageCategory : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject EditPanelCategory;

    public void Awake()
    {
        // Registers this instance so other code can resolve it via Injector.
        Injector.Bind(this);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The edit panel is loaded with the category before it is shown.
    /// </summary>
    public void EditCategory(string categoryId)
    {
        EditPanelCategory.GetComponent<UIPanelCategory>().Initialize(categoryId);
        Injector.Resolve<UIState>().ShowPanelCategoryEdit();
        EditPanelCategory.GetComponentInParent<UIPanelCategoryNew>().PanelAudioPicker.GetComponent<UIAudioRecorderCategory>().Initialize();
    }
}
