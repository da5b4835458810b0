/// <summary>
/// Serializable request body with email, password, device id, platform and config strings.
/// </summary>
[System.Serializable]
public class RegisterRequestDTO
{
    public string email;
    public string password;
    public string deviceId;
    public string platform;
    public string config;
}
