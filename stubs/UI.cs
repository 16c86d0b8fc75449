// Stand-in for the Unity engine's UI (Image, Button, Text), its EventSystems drag interfaces,
// SceneManagement (only its namespace is used) and DOTween's DOTweenAnimation (no tweening; it
// counts its restarts).
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace DG.Tweening
{
    public class DOTweenAnimation : UnityEngine.MonoBehaviour
    {
        public int restarts;

        public void DORestart(bool fromHere = false)
        {
            restarts++;
        }
    }
}
