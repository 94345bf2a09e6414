/*
 * Copies the screen-space mouse position into a public field every frame.
 */
using UnityEngine;

public class getMouse_position : MonoBehaviour {
	
	//マウスの座標をマウスの位置座標分取得する
	public Vector3 m_mousePosition;

	void Start () {
	}

	void Update () {
		m_mousePosition = Input.mousePosition;
	}
}
