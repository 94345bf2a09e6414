using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One record per matched tile, spread across parallel lists: index i in every list belongs to the
/// same tile, so the lists should only change together through the two methods below.
/// </summary>
public class Matching_tile
{
    public List<string> MatchingCharaters;
    public List<string> MatchingCharaters1;
    public List<int> MatchingNumber;
    public List<Vector3> MatchingPos;
    public List<Vector2> Matching_dataPos;
    public List<string> TileNames;

    public Matching_tile()
    {
        MatchingCharaters = new List<string>();
        MatchingCharaters1 = new List<string>();
        MatchingNumber = new List<int>();
        MatchingPos = new List<Vector3>();
        Matching_dataPos = new List<Vector2>();
        TileNames = new List<string>();
    }

    public void add_Matching_tile(MatchTile tile)
    {
        MatchingCharaters.Add(tile.character);
        MatchingCharaters1.Add(tile.character1);
        MatchingNumber.Add(tile.Number);
        Matching_dataPos.Add(tile.point);
        // Stores the position relative to the tile's parent, not in world space.
        MatchingPos.Add(tile.transform.localPosition);
        TileNames.Add(tile.name);
    }

    /// <summary>
    /// Removes the same range from all six lists so they stay aligned; a start or len beyond a
    /// list's count makes RemoveRange throw.
    /// </summary>
    public void Remove_Matching_tile(int start, int len)
    {
        MatchingNumber.RemoveRange(start, len);
        MatchingCharaters.RemoveRange(start, len);
        MatchingCharaters1.RemoveRange(start, len);
        MatchingPos.RemoveRange(start, len);
        Matching_dataPos.RemoveRange(start, len);
        TileNames.RemoveRange(start, len);
    }
}
/// <summary>
/// Copying this struct copies only the array references, so every copy reads and changes the same
/// arrays.
/// </summary>
public struct Undo_Data_remory
{
    public string[] tileName;
    public Vector3[,] tile_position;
    public int[,] tile_pointVal;
    public string[,] data_tileCap;
    public int[,] GuessedVec;
    public Undo_Data_remory(int n)
    {
        tileName = new string[n];
        // The second dimension is fixed at 100 slots for each entry.
        tile_position = new Vector3[n, 100];
        tile_pointVal = new int[n, 100];
        data_tileCap = new string[n, 100];
        GuessedVec = new int[n, 100];
    }

    /// <summary>
    /// Clears slot m for the first n entries and leaves positions and point values as they are; n
    /// above the first dimension, or m of 100 or more, throws IndexOutOfRangeException.
    /// </summary>
    public void Undo_data_Remove(int n, int m)
    {
        for (int i = 0; i < n; i++)
        {
            data_tileCap[i, m] = string.Empty;
            GuessedVec[i, m] = 0;
        }
    }
}
public class inputData_class
{
    public List<int> row;
    public List<int> colume;
    public List<string> levelData;
    public List<string> matchingData;
    public List<string> arrange_data;
    public string[][] extra_words;
    public inputData_class()
    {
        row = new List<int>();
        colume = new List<int>();
        levelData = new List<string>();
        matchingData = new List<string>();
        arrange_data = new List<string>();
        // Starts as an empty jagged array instead of null.
        extra_words = new string[0][];
    }
}
