/*
 * Declares a delegate type with no parameters and no return value.
 */
using UnityEngine.EventSystems;

namespace gmTerminator
{
    public delegate void gm_keydown_Action();
}
