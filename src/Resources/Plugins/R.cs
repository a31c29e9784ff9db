namespace AutoMate.Resources.Plugins
{
    /// <summary>
    /// The resource strings of the plug-ins' shared views.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// The marker shown after a disabled credential's name.
        /// </summary>
        public static string CredentialDisabled => "(Disabled)";
    }
}
