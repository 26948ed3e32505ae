// Stand-in for the device's share and exit plug-ins that MainMenu messages: it only says what the
// device would do.
using System;
using UnityEngine;

public class DevicePlugin : MonoBehaviour
{
	void ShareImage () { Console.WriteLine("Device: shares the screenshot"); }

	void Local () { Console.WriteLine("Device: closes the app"); }
}
