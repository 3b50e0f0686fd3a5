using UnityEngine;

/// <summary>
/// SetLayout takes an untyped array; no argument count or types are fixed here.
/// </summary>
public interface IBoardView
{
    int GetContentBottom(int count);

    Vector2 GetPosition(int index);

    Vector2 GetSize();

    void SetLayout(object[] args);
}
