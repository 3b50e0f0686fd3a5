/*
 * Maps an item index to a 2D position on a grid that fills left to right and then downward from
 * originY. SetLayout replaces the defaults. GetPosition uses the "next" formula, which puts index
 * 0 one row below originY.
 */
using UnityEngine;

public class GridLayout : IBoardView
{
    private Vector2 size;
    private int columns = 3;
    private int originY = -130;
    private int rowSpacing = 235;
    private int columnSpacing = 230;
    private int originX = -230;

    public GridLayout()
    {
    }

    public Vector2 GetSize() => size;

    public Vector2 GetPosition(int index) => ComputeNextCellPosition(index);

    /// <summary>
    /// Expects six boxed values in this order: int columns, originY, rowSpacing, columnSpacing,
    /// originX, then a Vector2 size.
    /// </summary>
    public void SetLayout(object[] values)
    {
        columns = (int)values[0];
        originY = (int)values[1];
        rowSpacing = (int)values[2];
        columnSpacing = (int)values[3];
        originX = (int)values[4];
        size = (Vector2)values[5];
    }

    public Vector2 ComputeCellPosition(int index)
    {
        int y = originY - Mathf.CeilToInt((float)(index + 0) / columns) * rowSpacing;
        int x = originX + index % columns * columnSpacing;
        return new Vector2(x, y);
    }

    public Vector2 ComputeNextCellPosition(int index)
    {
        // With the defaults, index 3 gives ceil(4/3)=2, so y = -130 - 470 = -600, and 3%3=0, so x
        // = -230.
        int y = originY - Mathf.CeilToInt((float)(index + 1) / columns) * rowSpacing;
        int x = originX + index % columns * columnSpacing;
        return new Vector2(x, y);
    }

    public int GetRowBaseline(int index)
    {
        int row = Mathf.CeilToInt((float)index / columns);
        return originY - rowSpacing * row - rowSpacing / 4;
    }

    public int GetContentBottom(int count)
    {
        int row = Mathf.CeilToInt((float)count / columns);
        // The bottom sits half a row spacing below the last row that count items fill.
        return originY - rowSpacing * row - rowSpacing / 2;
    }
}
