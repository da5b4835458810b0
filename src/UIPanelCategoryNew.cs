using UnityEngine;
using UnityEngine.UI;

public class UIPanelCategoryNew : UIPanelCardNew2
{
	public GameObject CategoryEdit;

    // Start is called before the first frame update
    void Start()
    {
		CategoryEdit.GetComponent<UICategoryEdit>().Initialize();
	}



	// Update is called once per frame
	void Update()
    {
    }

    public void RefreshCategory(Category category)
    {
        CategoryEdit.GetComponent<UICategoryEdit>().Initialize(category);
    }

    /// <summary>
    /// Category is added first so it has its Id before the image name "c" + Id is built.
    /// </summary>
    public void AddCategory()
    {
        var categoryEdit = CategoryEdit.GetComponent<UICategoryEdit>();
        Category category = categoryEdit.GetCard();
        App app = Injector.Resolve<App>();
        app.AddCategory(category);
        category.Sound_SK = UIAudioRecorder.FollowId(category.Sound_SK, category.Id, UIAudioRecorderCategory.GetCustomAudioPath);

        var cardTexture = category.GetTexture();
        if (cardTexture != null)
        {
            // The same file name serves both image slots.
            category.Image1 = "c" + category.Id;
            category.Image2 = category.Image1;
            string filename = DrawingService.GetCustomPicturePath(category.Image1, true);

            SaveTextureToFile(cardTexture, filename);
        }
        // Config is saved after the texture file is written, then lists are redrawn.
        app.SaveConfig();
        Injector.Resolve<UIGlobal>().RefreshCategories();
    }
    public void SaveCategory()
    {
        var categoryEdit = CategoryEdit.GetComponent<UICategoryEdit>();
        Category category = categoryEdit.GetCard();
        App app = Injector.Resolve<App>();
        app.UpdateCategory(category);
        // A custom category's new photo is stored where its picture is read, as AddCategory does.
        if (category.IsCustom && category.GetTexture() != null)
        {
            category.Image1 = category.Image2 = "c" + category.Id;
            SaveTextureToFile(category.GetTexture(), DrawingService.GetCustomPicturePath(category.Image1, true));
        }

        app.SaveConfig();
        Injector.Resolve<UIGlobal>().RefreshCategories();
    }

    /// <summary>
    /// Resets the edited category, recorder and image picker together so no old data leaks into the
    /// next new category.
    /// </summary>
    public void Clear()
    {
        CategoryEdit.GetComponent<UICategoryEdit>().Clear();
        PanelAudioPicker.GetComponent<UIAudioRecorderCategory>().Initialize();
        // The picture tab is shown first: the picker finds its delete button's label only while active.
        ShowImagePickerContent();
        PanelImagePicker.GetComponent<UIPanelImagePickerCategory>().Reset();
    }


}
