// Stand-in for MouseLook, the Standard Assets script (not part of src/) that Main switches on and
// off; nothing here turns the view.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}
