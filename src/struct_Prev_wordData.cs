/// <summary>
/// Holds one letter with its position, letter type and number.
/// </summary>
public struct struct_Prev_wordData
{
	public string letter;
	public float x;
	public float y;
	public int letterType;
	public int letterNum;
}
