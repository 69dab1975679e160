namespace NativeDialogModes
{
    /// <summary>
    /// The first mode is 0, the default when none is set.
    /// </summary>
    public enum eModes
    {
        /// <summary>
        /// This is the traditional WebView Dialog
        /// </summary>
        WEBVIEW_DIALOG_MODE,

        /// <summary>
        /// FAST_APP_SWITCH_SHARE_DIALOG will trigger the a few UI and behavior changes.  The first time a user switch to the Facebook Share
        /// Dialog from your app, we will show a prompt for them to confirm they wish to leave your app (in case they accidentally triggered it)
        /// We will also have different copy to help facillitate the sharing process.
        /// </summary>
        FAST_APP_SWITCH_SHARE_DIALOG
    }
}
