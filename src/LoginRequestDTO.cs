/// <summary>
/// Serializable request body with email, password, device id and platform strings.
/// </summary>
[System.Serializable]
public class LoginRequestDTO
{
    public string email;
    public string password;
    public string deviceId;
    public string platform;
}
