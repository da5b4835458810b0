/// <summary>
/// The shape config.json is parsed into; a Version that differs from the app's causes the file to
/// be discarded.
/// </summary>
[System.Serializable]
public class UserConfig
{
    public Language Language;
    public Category[] Categories;
    public Symbol[] Symbols;
    public SequenceModel[] Sequences;
    public TaskModel[] Tasks;
    public bool IsAudioMute;
    public string Version;
}
