/// <summary>
/// The panel the account screen shows.
/// </summary>
public enum AUTH_STATE
{
    DEFAULT,
    LANGUAGES,
    REGISTER,
    LOGIN,
    SYNC
}
