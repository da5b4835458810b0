/// <summary>
/// The panel the admin screen shows.
/// </summary>
public enum ADMIN_STATE
{
    DEFAULT,
    CREATE_SYMBOL,
    CREATE_CATEGORY,
    CATEGORIES,
    CATEGORY,
    EDIT_CATEGORY,
    EDIT_SYMBOL
}
