/// <summary>
/// A task sequence panel that has an empty Awake of its own.
/// </summary>
public class UIPanelMyTaskSequences : UIPanelTaskSequences
{
    private void Awake() {}
}
