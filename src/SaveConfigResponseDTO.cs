/// <summary>
/// Serializable reply with only an integer status and a message.
/// </summary>
[System.Serializable]
public class SaveConfigResponseDTO
{
    public int status;
    public string message;
}
