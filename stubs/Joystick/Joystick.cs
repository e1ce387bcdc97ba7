// Stand-in for the joystick plug-in's Joystick component: only the type is used (a field of
// ThidPersonExampleController).
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
