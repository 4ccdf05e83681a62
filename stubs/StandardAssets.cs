// Stand-in for Unity's Standard Assets: the free-look camera rig and the car's user control, which the crane
// derives from. Nothing moves.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCam : MonoBehaviour
    {
        public Transform Target;

        public void SetTarget(Transform newTransform) { Target = newTransform; }
    }
}

public class CarUserControl : MonoBehaviour
{
}
