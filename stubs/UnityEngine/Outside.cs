// Plain stand-in, written from its caller in src/: the Standard Assets bloom image effect, of which
// only enabled is used.
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour
{
}
