// Stand-in for FastMobilePostProcessing's FastMobileBloomDOF: a camera effect component with nothing to do here.
using UnityEngine;

namespace FastMobilePostProcessing
{
    public class FastMobileBloomDOF : MonoBehaviour
    {
    }
}
