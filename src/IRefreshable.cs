/// <summary>
/// A view that is flagged stale and rebuilds on its next RefreshContent.
/// </summary>
public interface IRefreshable
{
    bool RefreshContent();
    void SetNeedRefresh();
}
