// Stand-in for Unity's scene manager, navigation agent and UI controls, and for Standard Assets'
// CrossPlatformInputManager, which reads Input. Not Unity's code.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.AI
{
    /// <summary>A straight line stands in for the navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get { return target; }
            set { SetDestination(value); }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasDestination = true;
            return true;
        }

        internal void Move()
        {
            if (!hasDestination)
            {
                return;
            }
            Vector3 way = target - transform.position;
            float step = speed * Time.deltaTime;
            // The agent moves at full speed from the first frame and stops exactly on the target,
            // while Unity's agent accelerates, brakes and follows the navigation mesh.
            transform.position = way.magnitude <= step ? target : transform.position + way * (step / way.magnitude);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
        public static bool GetButton(string name) => Input.GetButton(name);
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
    }
}
