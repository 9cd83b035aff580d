using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;


//Include this as a component on any GameObject that you want to add mousover functionality for.
public class MouseoverEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    //Add events to these Unity events that will be triggered on mouse enter and exit.
    public UnityEvent PointerEnter;
    public UnityEvent PointerExit;


    //Do not edit this, just leave this here.
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (PointerEnter != null)
            PointerEnter.Invoke();
    }

    //Do not edit this, just leave this here.
    public void OnPointerExit(PointerEventData eventData)
    {
        if (PointerExit != null)
            PointerExit.Invoke();

    }


}
