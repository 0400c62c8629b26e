/*
 * On pointer down, sends MainCamera a message named after this GameObject, so the camera method
 * with that name runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickHandler : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        string who = this.gameObject.name;
        GameObject.Find("MainCamera").SendMessage(who);
    }
}
