using System.Collections.Generic;

/// <summary>
/// Reads and writes the user-editable settings of an item as key-value pairs.
/// </summary>
public interface IConfigurable
{
    Dictionary<string, object> GetConfiguration();
    void OverwriteConfiguration(Dictionary<string, object> collection);
}
