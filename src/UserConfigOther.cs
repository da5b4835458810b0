/// <summary>
/// Serializable holder for language, sequences, tasks and mute flag.
/// </summary>
[System.Serializable]
public class UserConfigOther
{
    public Language Language;
    public SequenceModel[] Sequences;
    public TaskModel[] Tasks;
    public bool IsAudioMute;
}
