// Stand-in for the Unity engine: an orthographic Camera on a 1920 x 1080 screen centred on its position. Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Screen size is fixed and rotation is ignored here, while Unity uses the real screen and
        /// the camera's rotation.
        /// </summary>
        const float width = 1920f;
        const float height = 1080f;

        public float orthographicSize { get; set; } = 5f;

        public static Camera main => Host.scene
            .Where(go => go.inScene && go.active && go.tag == "MainCamera")
            .Select(go => go.GetComponent<Camera>())
            .FirstOrDefault(camera => camera != null && camera.enabled);

        float unitsPerPixel => 2f * orthographicSize / height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - width / 2f) * unitsPerPixel, centre.y + (position.y - height / 2f) * unitsPerPixel, centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(width / 2f + (position.x - centre.x) / unitsPerPixel, height / 2f + (position.y - centre.y) / unitsPerPixel, position.z - centre.z);
        }
    }
}
