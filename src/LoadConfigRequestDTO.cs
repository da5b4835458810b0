/// <summary>
/// Serializable request body carrying a single token string.
/// </summary>
[System.Serializable]
public class LoadConfigRequestDTO
{
    public string token;
}
