namespace AutoMate.Constructs.v11
{
    /// <summary>
    /// The vault that a credential is kept in.
    /// </summary>
    public enum VaultType
    {
        /// <summary>
        /// The local vault, where a credential is kept unless another is chosen.
        /// </summary>
        LocalVault
    }
}
