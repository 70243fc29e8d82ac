// Stand-in for FPSInputController, Unity's standard-asset first-person controller, not its code: the
// scripts only switch it off, and the example's `look` command turns the player in its place.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
