using UnityEngine;
using UnityEngine.EventSystems;

public class TileEvent: MonoBehaviour {

    private EventSystem es;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
