// Stand-in for the Unity engine's UI, its event system and TextMeshPro, which can't be had here:
// only the members that the game's scripts, the example and the tests call. Nothing is drawn; a
// graphic is a rectangle of the size that the scene gives it, centred on its position.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Vector2 size;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class GraphicRaycaster : Behaviour
    {
        // Each active graphic under this canvas whose rectangle holds the position is a hit.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (var graphic in gameObject.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Graphic>())
                if (Math.Abs(eventData.position.x - graphic.transform.position.x) <= graphic.size.x / 2
                    && Math.Abs(eventData.position.y - graphic.transform.position.y) <= graphic.size.y / 2)
                    resultAppendList.Add(new RaycastResult { gameObject = graphic.gameObject });
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }

        // Where the host's input last put each pointer, by pointer id.
        public readonly Dictionary<int, Vector2> pointerPositions = new Dictionary<int, Vector2>();

        private void Awake() => current = this;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (var raycaster in Host.All<UI.GraphicRaycaster>())
                raycaster.Raycast(eventData, raycastResults);
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            var results = new List<RaycastResult>();
            if (pointerPositions.TryGetValue(pointerId, out var position))
                RaycastAll(new PointerEventData(this) { position = position }, results);
            return results.Count > 0;
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}
