// What the scenes and prefabs would hold that code can't see: which method each button calls
// (its persistent listener) and the sizes of the serialized arrays the code indexes.
using UnityEngine;

static class SceneData
{
    public static void Apply()
    {
        // Sign-in (scene 2)
        Engine.SetListener(typeof(SigninController), "guestLoginBtn", "clickOnGuestButton");
        Engine.SetListener(typeof(SigninController), "facebookLoginBtn", "clickOnFaceBookButton");
    }
}
