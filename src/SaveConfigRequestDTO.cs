/// <summary>
/// Serializable request body pairing a config string with a token string.
/// </summary>
[System.Serializable]
public class SaveConfigRequestDTO
{
    public string config;
    public string token;
}
