/*
 * Carries a cell's row and column as event data, set once by the public constructor and read back
 * through the getters.
 */
using System;

class TileEventArgs : System.EventArgs
{
    private TileEventArgs()
    {
    }

    public TileEventArgs(int row, int column)
    {
        rowValue = row;
        columnValue = column;
    }

    public int GetRow()
    {
        return rowValue;
    }

    public int GetColumn()
    {
        return columnValue;
    }

    private int columnValue;
    private int rowValue;
}
