/*
 * Overrides nothing, so on iOS every NativeCall method keeps its base default.
 */
using UnityEngine;

public sealed class IOSNativeCall : NativeCall
{
    public IOSNativeCall() : base()
    {
    }
}
