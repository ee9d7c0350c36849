// Stands in for the native iOS alert plugin (IOSDialog, global namespace): a dialog is created and
// never shown, so OnComplete is never raised. Its IOSDialogResult is the client's own file, which
// Stubs.csproj builds.
using System;

public class IOSDialog
{
#pragma warning disable CS0067 // never raised: no native dialog here
    public event Action<IOSDialogResult> OnComplete;
#pragma warning restore CS0067
    public static IOSDialog Create(string title, string message) => new IOSDialog();
}
