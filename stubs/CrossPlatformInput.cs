// Stand-in for Unity Standard Assets' CrossPlatformInputManager: on a desktop it reads Input's axes.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis (string name) => Input.GetAxis (name);
	}
}
