// Stand-in for the ControlFreak2 touch-input kit (a bought asset, not here): keys go to Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) => Input.GetKey(key);
    }
}
