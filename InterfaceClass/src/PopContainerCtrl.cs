/*
 * Raycasts all event-system UI under the pointer each time the left mouse button is released. If
 * none of the hits is tagged "PopCtrlUI", it deactivates the popup it is attached to.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class PopContainerCtrl : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (!IsPointerOverPopup())
            {
                this.gameObject.SetActive(false);
            }
        }
    }

    bool IsPointerOverPopup()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, list);
        // The hit object itself must carry the tag, so a hit on an untagged child of the popup
        // counts as outside.
        if (list.Count != 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].gameObject.tag == "PopCtrlUI")
                {
                    return true;
                }
            }
        }
        return false;
    }
}
