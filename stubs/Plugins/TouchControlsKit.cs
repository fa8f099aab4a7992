// Stand-in for the TouchControlsKit on-screen joystick asset: an axis returns what the host set, 0 otherwise.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
	public static class InputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string controller, string axis)
		{
			float v;
			return axes.TryGetValue(controller + "/" + axis, out v) ? v : 0f;
		}
		/// <summary>Host: the stick's position on an axis.</summary>
		public static void SetAxis(string controller, string axis, float value) { axes[controller + "/" + axis] = value; }
	}
}

/// <summary>Stand-in for the joystick asset's component: empty.</summary>
public class Joystick : MonoBehaviour { }
