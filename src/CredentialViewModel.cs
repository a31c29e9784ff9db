using System.Text;
using AutoMate.Constructs.v11;
using AutoMate.Resources.Plugins;

namespace AutoMate.ActionPlugin
{
    /// <summary>
    /// A view model that represents a credential in the UI.
    /// </summary>
    public class CredentialViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialViewModel"/> class.
        /// </summary>
        public CredentialViewModel()
        {
            // Every string starts empty rather than null, so DisplayText can build from Name
            // without a null check and the other fields read as blank.
            Name = string.Empty;
            IsEnabled = true;    // Default: checkbox is checked when loaded in VM.
            Comment = string.Empty;
            CredConnName = string.Empty;
            IsDuplicateName = false;
            VaultType = VaultType.LocalVault; // Default value.
        }

        /// <summary>
        /// Gets or sets the name of the credential.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the credential is enabled.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the comment associated with the credential.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the credential connection name (only used for duplicated names)
        /// </summary>
        public string CredConnName { get; set; }

        /// <summary>
        /// Callout required when there are duplicated names
        /// </summary>
        public bool IsDuplicateName { get; set; }

        /// <summary>
        /// Gets or sets the vault of the credential.
        /// </summary>
        public VaultType VaultType { get; set; }

        /// <summary>
        /// Gets the token to display on the UI.
        /// </summary>
        public string DisplayText
        {
            get
            {
                // Output is Name, then " (CredConnName)" only for a flagged duplicate with a
                // non-blank connection name, then the disabled marker; for Name "Db", CredConnName
                // "Prod", duplicate and disabled it reads "Db (Prod)" followed by a space and the
                // marker.
                var txt = new StringBuilder(this.Name);
                if (this.IsDuplicateName && !string.IsNullOrWhiteSpace(this.CredConnName)) 
                {
                    txt.Append($" ({this.CredConnName})");
                }

                // The disabled marker is added whether or not the duplicate suffix was, and always
                // comes last.
                if (!this.IsEnabled)
                {
                    txt.Append($" {R.CredentialDisabled}");
                }

                return txt.ToString();
            }
        }
    }
}
