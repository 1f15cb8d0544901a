// Stand-in for the Unity engine's built-in components and assets (Transform, Renderer, Material,
// TextMesh, GUIText): they hold what the scripts set, and the start prints what they show.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
