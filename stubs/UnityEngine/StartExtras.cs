// Stand-in for Unity's Camera.rect (the viewport rectangle), used by the menu character's camera.
namespace UnityEngine
{
    public partial class Camera
    {
        public Rect rect { get; set; }
    }
}
