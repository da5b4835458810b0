/// <summary>
/// Languages of the app; the order is the order of the language buttons.
/// </summary>
public enum Language
{
    SK,
    EN
}
