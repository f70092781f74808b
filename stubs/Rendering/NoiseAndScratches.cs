// Stand-in for the Standard Assets image effect NoiseAndScratches: a camera effect with its grain setting.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndScratches : MonoBehaviour
    {
        public float grainIntensityMax;
    }
}
