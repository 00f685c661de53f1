// Stand-in for the camera's radial blur image effect (no rendering, no members).
using UnityEngine;

public class RadialBlurEffect2 : MonoBehaviour
{
}
