/*
 * Declares the descriptive side of an action plugin: identity strings, current and legacy tag
 * lists, help lookups keyed by action element name, the if and loop activity names, and an upgrade
 * hook that takes legacy AML with a three-part version and returns a string.
 */
using AutoMate.Interpreter.API;

namespace AutoMate.ActionPlugin
{
    public interface IActionInfo
    {
        // Properties
        string Name { get; }

        string Copyright { get; }

        string Group { get; }

        string PluginDescription { get; }

        string ActionTags { get; }

        // Legacy version of ActionTags
        string LegacyActionTags { get; }

        int SupportedVersion { get; }

        // Functions
        string GetTaglineAsText(string strTagline);

        /// <summary>
        /// Both folder icons come back through out parameters instead of a return value.
        /// </summary>
        void GetFolderHIcons(out int OpenFolder, out int ClosedFolder);

        // HTML Help
        int GetActionHelpMapID(string ActionElementName);

        string GetActionHelpURL(string ActionElementName);

        string GetActionKeywords(string ActionElementName);

        string GetActionNameForIfActivity(string ActivityName);

        string GetActionNameForLoopActivity(string ActivityName);

        string IfActivities { get; }

        string LoopActivities { get; }

        System.Collections.IEnumerator GetActivities(string ActionName);

        string PremiumOnlyActionNames { get; }

        /// <summary>
        /// The legacy version arrives split into major, minor and release numbers, together with a
        /// callback from the interpreter API.
        /// </summary>
        string UpgradeAML(string LegacyAML, int VersionMajor, int VersionMinor, int VersionRelease, IActionUpgradeCallback UpgraderCallback);
    }
}
