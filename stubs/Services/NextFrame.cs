// Helper for the service stand-ins: runs an answer once on the next engine frame, as a plugin's
// asynchronous callback would arrive.
using System;

namespace Stubs
{
    internal static class NextFrame
    {
        public static void Run(Action a)
        {
            Action once = null;
            once = () =>
            {
                UnityEngine.Engine.Tick -= once;
                try { a(); }
                catch (Exception e) { UnityEngine.Debug.LogError(e.ToString()); }
            };
            UnityEngine.Engine.Tick += once;
        }
    }
}
