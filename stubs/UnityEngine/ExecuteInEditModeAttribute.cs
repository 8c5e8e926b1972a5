// Stand-in for the Unity engine's ExecuteInEditMode, not the engine: there is no editor here.
using System;

namespace UnityEngine
{
    public class ExecuteInEditModeAttribute : Attribute
    {
    }
}
