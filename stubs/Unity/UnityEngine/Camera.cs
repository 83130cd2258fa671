// Stand-in for Unity's UnityEngine.Camera: an orthographic camera (size 5) mapping world and screen points over 1080x1920.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal static Camera s_Main;

        public float orthographicSize { get; set; } = 5f;

        /// <summary>Made on first use (and again after it is destroyed).</summary>
        public static Camera main
        {
            get
            {
                if (s_Main == null)
                {
                    GameObject go = new GameObject("Main Camera");
                    go.transform.position = new Vector3(0, 0, -10);
                    s_Main = go.AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        private Vector2 half => new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * half.x) + 0.5f, (p.y - c.y) / (2 * half.y) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * half.x, c.y + (v.y - 0.5f) * 2 * half.y, c.z + v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        }
    }
}
