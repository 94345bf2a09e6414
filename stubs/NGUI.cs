// Stand-in for the NGUI plug-in: ByteReader, NGUITools.AddChild and TweenPosition, as the game's scripts call them.
using UnityEngine;

/// <summary>Reads a text asset a line at a time.</summary>
public class ByteReader
{
	readonly string[] lines;
	int next;

	public ByteReader(TextAsset asset)
	{
		string text = asset.text;
		if (text.EndsWith("\n")) text = text.Substring(0, text.Length - 1);
		lines = text.Length == 0 ? new string[0] : text.Split('\n');
	}

	public bool canRead { get { return next < lines.Length; } }

	/// <summary>The next line without its line end, or null past the end.</summary>
	public string ReadLine() { return canRead ? lines[next++].TrimEnd('\r') : null; }
}

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, at local position zero and scale one.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

/// <summary>Moves its object's local position from `from` to `to` over duration seconds.</summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float elapsed;

	public Vector3 position
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		position = Vector3.Lerp(from, to, duration > 0 ? elapsed / duration : 1f);
		if (elapsed >= duration) enabled = false;
	}
}
