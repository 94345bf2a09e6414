using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over the play screen, on the Text child of this object, hidden again after a time.
/// </summary>
public class Toast : MonoBehaviour
{
	public static Toast instance;

	void Awake()
	{
		instance = this;
	}

	public void ShowMessage(string message, float seconds)
	{
		GameObject message_obj = transform.GetChild(0).gameObject;
		message_obj.GetComponent<Text>().text = message;
		message_obj.SetActive(true);
		Timer.Schedule(this, seconds, delegate { message_obj.SetActive(false); });
	}
}
