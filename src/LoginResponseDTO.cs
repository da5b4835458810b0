/// <summary>
/// Serializable reply with an integer status, a message and a token string.
/// </summary>
[System.Serializable]
public class LoginResponseDTO
{
    public int status;
    public string message;
    public string token;
}
