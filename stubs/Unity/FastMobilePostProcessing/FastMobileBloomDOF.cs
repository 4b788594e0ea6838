// Stand-in for Fast Mobile Post Processing's FastMobileBloomDOF (FastMobilePostProcessing): the camera's
// bloom and depth-of-field effect. Nothing is rendered here and the project uses no member, so it is empty.
using UnityEngine;

namespace FastMobilePostProcessing
{
    public class FastMobileBloomDOF : MonoBehaviour
    {
    }
}
