/*
 * Forwards pointer events on this tile to the target object by SendMessage, passing the tile
 * itself. Press sends set_MouseDownflage then OnClickAction, entering sends OnClickAction, release
 * sends WordMatchingTest. Missing receivers are ignored, and with no target nothing is sent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MatchTile : MonoBehaviour , IPointerDownHandler, IPointerEnterHandler, IPointerUpHandler{
    public GameObject target;
    public Vector2 point;
    public string character=string.Empty;
    public string character1 = string.Empty;
    public int Number;

    public void OnPointerDown (PointerEventData eventData)
    {
        if(target) target.SendMessage("set_MouseDownflage", this , SendMessageOptions.DontRequireReceiver );

        if(target) target.SendMessage("OnClickAction", this , SendMessageOptions.DontRequireReceiver );
    }
    
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Entering also sends OnClickAction, so a pointer moving across tiles reports each tile it
        // enters.
        if(target) target.SendMessage("OnClickAction", this, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (target) target.SendMessage ("WordMatchingTest",this,SendMessageOptions.DontRequireReceiver ); 
    }

	void Update () {}
}
