using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel for building a new custom category with a name and a photo saved as its custom picture.
/// </summary>
public class UIPanelAdminCreateCategory : MonoBehaviour
{
    private App _app;
    private UIAdminManager _uiAdminManager;
    private Category _newCategory;
    private Texture2D _texture;

    public UIInputCategoryName UIInputCategoryName;
    public RawImage PhotoRawImage;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminCreateCategory>(this);
    }

    /// <summary>
    /// Starts a fresh draft each time the panel opens; the draft only joins the app in
    /// SaveCategory.
    /// </summary>
    public void Reset()
    {
        _app = Injector.Resolve<App>();
        _uiAdminManager = Injector.Resolve<UIAdminManager>();

        int count = _app.GetCategoriesCount();
        while (_app.GetCategoryById("cat" + (count + 1)) != null)
        {
            count++;
        }

        _newCategory = new Category();
        // Id comes from the current count, e.g. 4 categories gives "cat5", or the next free one.
        _newCategory.Id = "cat" + (count + 1);
        // The border name doubles as the custom picture's name, e.g. custom/Picture/cat5_image.png.
        _newCategory.Border = _newCategory.Id + "_image";
        _newCategory.Color1 = "#FFFFFF";
        _newCategory.Color2 = "#FFFFFF";
        _newCategory.Image1 = _newCategory.Border;
        _newCategory.Image2 = "";
        _newCategory.Locale = "vlastne";
        _newCategory.Name = Injector.Resolve<LocalizationService>().Translate(_newCategory.Locale);
        _newCategory.IsCustom = true;

        // Blank 512 texture so saving without picking a photo still writes a file.
        _texture = TextureSprite.CreateEmptyTexture(512);
        PhotoRawImage.texture = _texture;

        UIInputCategoryName.Initialize(_newCategory);
    }

    public void PickImage()
    {
        Injector.Resolve<GalleryService>().PickImage(SaveImage);
    }

    public void TakePhoto()
    {
        Injector.Resolve<CameraService>().TakePhoto(SaveImage);
    }

    private void SaveImage(Texture2D texture)
    {
        _texture = texture;
        PhotoRawImage.texture = _texture;
    }

    /// <summary>
    /// Adds to the app, writes the image, then saves the configuration, so the saved setup lists
    /// the new category.
    /// </summary>
    public void SaveCategory()
    {
        _app.AddCategory(_newCategory);

        byte[] bytes = _texture.EncodeToPNG();
        File.WriteAllBytes(DrawingService.GetCustomPicturePath(_newCategory.Image1, true), bytes);

        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCategories();
        _uiAdminManager.OpenAdminPanel();
    }
}
