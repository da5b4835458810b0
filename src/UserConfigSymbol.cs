/// <summary>
/// Holds only a symbol array and carries no Serializable attribute.
/// </summary>
public class UserConfigSymbol
{
    public Symbol[] Symbols;
}
