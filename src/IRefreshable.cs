/// <summary>
/// Contract for objects that can be told to refresh themselves.
/// </summary>
public interface IRefreshable
{
    void Refresh();
}
