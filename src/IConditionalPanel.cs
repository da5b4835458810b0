/// <summary>
/// A panel shown only when its condition holds.
/// </summary>
public interface IConditionalPanel
{
    bool ShouldBeVisible();
}
