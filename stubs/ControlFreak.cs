// Stand-in for Control Freak's input: on this machine the keyboard is the only control.
using UnityEngine;

public static class CFInput
{
	public static bool GetKeyDown (KeyCode key) { return Input.GetKeyDown(key); }
}
