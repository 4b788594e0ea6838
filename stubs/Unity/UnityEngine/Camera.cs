// Stand-in for the engine's Camera (UnityEngine): renders nothing; converts between screen (Screen.width x
// Screen.height pixels) and world points from its pose and orthographicSize (or fieldOfView when not orthographic).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The enabled camera tagged "MainCamera" (or else the first camera) in the scene.</summary>
        public static Camera main
        {
            get
            {
                Camera[] all = FindObjectsOfType<Camera>();
                foreach (Camera c in all)
                {
                    if (c.CompareTag("MainCamera") && c.enabled)
                    {
                        return c;
                    }
                }
                return all.Length > 0 ? all[0] : null;
            }
        }

        /// <summary>Half the view's height at a distance in front of the camera.</summary>
        private float HalfHeight(float distance) =>
            orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z);
            Vector3 local = new Vector3((p.x / Screen.width - 0.5f) * 2f * h * aspect, (p.y / Screen.height - 0.5f) * 2f * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(local.z);
            h = h == 0f ? 1e-5f : h;
            return new Vector3((local.x / (2f * h * aspect) + 0.5f) * Screen.width, (local.y / (2f * h) + 0.5f) * Screen.height, local.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            if (orthographic)
            {
                return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
            }
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1f)) - transform.position);
        }
    }
}
