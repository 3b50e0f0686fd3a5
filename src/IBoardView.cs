using UnityEngine;

/// <summary>
/// ReportEvent takes an untyped array; no argument count or types are fixed here.
/// </summary>
public interface IBoardView
{
    int ToIndex(int value);

    Vector2 GetPosition(int index);

    Vector2 GetSize();

    void ReportEvent(object[] args);
}
