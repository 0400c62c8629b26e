/*
 * On pointer down, sends MainCamera a message named after this GameObject; on release, sends it
 * PointerUp.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LongPressHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData) {
        string who = this.gameObject.name;
        GameObject.Find("MainCamera").SendMessage(who);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GameObject.Find("MainCamera").SendMessage("PointerUp");
    }
}
