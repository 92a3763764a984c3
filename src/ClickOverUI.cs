/*
 * Answers whether a pointer is over UI in three ways, through one shared static Instance: by
 * pointer or finger ID via the current EventSystem, by raycasting every raycaster at a screen
 * position, or by raycasting only one canvas's GraphicRaycaster.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickOverUI
{
    public static ClickOverUI Instance = new ClickOverUI();

    public bool IsPointerOverUIObject(int fingerID)
    {
        return EventSystem.current.IsPointerOverGameObject(fingerID);
    }


    public bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = screenPosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // Any hit from any raycaster counts as over UI.
        return results.Count > 0;
    }

    public bool IsPointerOverUIObject(Canvas canvas, Vector2 screenPosition)
    {
        PointerEventData eventPosition = new PointerEventData(EventSystem.current);
        eventPosition.position = screenPosition;
        GraphicRaycaster gr = canvas.gameObject.GetComponent<GraphicRaycaster>();
        var results = new List<RaycastResult>();
        gr.Raycast(eventPosition, results);
        return results.Count > 0;
    }
}
