/// <summary>
/// Serializable holder for just a category array.
/// </summary>
[System.Serializable]
public class UserConfigCategory
{
    public Category[] Categories;
}
