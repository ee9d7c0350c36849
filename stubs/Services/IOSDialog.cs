// Stands in for the native iOS alert plugin (IOSDialog, global namespace): a dialog is created and
// never shown, so OnComplete is never raised. The plugin's IOSDialogResult enum is here too, because
// OnComplete's handlers take it (values as in the client's vendored copy).
using System;

public enum IOSDialogResult { YES = 0, NO = 1, RATED = 2, REMIND = 3, DECLINED = 4 }

public class IOSDialog
{
#pragma warning disable CS0067 // never raised: no native dialog here
    public event Action<IOSDialogResult> OnComplete;
#pragma warning restore CS0067
    public static IOSDialog Create(string title, string message) => new IOSDialog();
}
