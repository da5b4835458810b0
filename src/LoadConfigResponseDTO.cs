/// <summary>
/// Serializable reply with an integer status, a message and a config string.
/// </summary>
[System.Serializable]
public class LoadConfigResponseDTO
{
    public int status;
    public string message;
    public string config;
}
