// Plain stand-ins, written from their callers in src/: the Boo runtime's string addition and the
// Standard Assets bloom image effect, of which only enabled is used.
using UnityEngine;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

public class BloomAndLensFlares : MonoBehaviour
{
}
