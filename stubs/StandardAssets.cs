// Stand-in for Unity's Standard Assets: the cross-platform input axes, set by the caller instead of
// read from a device, and the first-person controller's head bob switch.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetAxis(string name, float value) {
			axes[name] = value;
		}

		public static float GetAxis(string name) {
			axes.TryGetValue(name, out float value);
			return value;
		}
	}
}

namespace UnityStandardAssets.Characters.FirstPerson {
	public class FirstPersonController : MonoBehaviour {
		public bool m_UseHeadBob = true;
	}
}
