// Stand-in for the ControlFreak2 touch-controls asset: with no touch controls, a key answers as
// Unity's Input does.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Input.GetKeyDown(key);
        }
    }
}
