/// <summary>
/// One row of Configs/Locale: a key and its Slovak and English texts.
/// </summary>
[System.Serializable]
public class Locale
{
    public string Id = "";
    public string SK = "";
    public string EN = "";
}
