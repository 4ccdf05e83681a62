using UnityEngine;

namespace Midelio
{
    /// <summary>
    /// Instance is the last instance that woke; with none alive, a new GameObject named after T that is kept
    /// across scene loads.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (!_instance)
                {
                    GameObject holder = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(holder);
                    holder.AddComponent<T>();
                }
                return _instance;
            }
        }

        public virtual void Awake()
        {
            _instance = this as T;
        }
    }
}
