using UnityEngine;

/// <summary>
/// One lobby object's layout from Json/ViewLobby*: its size, scale and position, or insets when
/// Expanded.
/// </summary>
public struct ItemViewParam
{
    public string Name;
    public Vector2 size;
    public Vector3 scale;
    public Vector2 position;
    public bool Expanded;
}
