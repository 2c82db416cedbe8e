/*
 * Holds a tree of string constants in nested static classes, where each constant's value spells
 * out its own place in the tree. The value joins the class names below the root, down to the
 * constant, with underscores: WizardDialog.AbortMsgBox.Message holds
 * "WizardDialog_AbortMsgBox_Message". Because each value carries its full path, no two constants
 * share a value, even where member names repeat, such as the many Title and Message members. The
 * classes have no state and no methods, and callers read the constants directly.
 */
namespace Zallevia.Applications.FCTProjectConverterApp
{
    /// <summary>
    /// The root class name is left out of every value, so each value starts with the first nested
    /// class. Being const, each value is fixed at compile time. Renaming a member alone leaves the
    /// string that uses read unchanged, while editing a value string changes what every use reads.
    /// </summary>
    internal static class TranslationKeys
    {
        /// <summary>
        /// The nesting here sets the value prefix. Moving a constant into another class without
        /// rewriting its string breaks the path rule, so keep the class path and the value in step.
        /// </summary>
        internal static class AboutDialog
        {
            internal const string AvailableConversions = "AboutDialog_AvailableConversions";
            internal const string Title = "AboutDialog_Title";
            internal const string Conversion = "AboutDialog_Conversion";
        }

        /// <summary>
        /// NodeType also appears under Preconditions; the prefixes keep
        /// "ConversionErrorDialog_NodeType" and "Preconditions_NodeType" apart.
        /// </summary>
        internal static class ConversionErrorDialog
        {
            internal const string Title = "ConversionErrorDialog_Title";
            internal const string NodeType = "ConversionErrorDialog_NodeType";
            internal const string Close = "ConversionErrorDialog_Close";
            internal const string ErrorMessage = "ConversionErrorDialog_ErrorMessage";
        }

        /// <summary>
        /// Values in this group span three levels, so
        /// "FCTComponentUserControls_Tooltip_TargetVersion" comes from FCTComponentUserControls,
        /// then Tooltip, then TargetVersion.
        /// </summary>
        internal static class FCTComponentUserControls
        {
            /// <summary>
            /// Shares its name with WizardSteps.ConversionSummary, and the full-path prefix gives
            /// the two groups distinct values. Code must therefore name the outer class to reach
            /// the right one.
            /// </summary>
            internal static class ConversionSummary
            {
                internal const string ConversionSuccessful = "FCTComponentUserControls_ConversionSummary_ConversionSuccessful";
                internal const string ShowErrorDetails = "FCTComponentUserControls_ConversionSummary_ShowErrorDetails";
                internal const string ConversionFailed = "FCTComponentUserControls_ConversionSummary_ConversionFailed";
            }

            internal static class Original
            {
                internal const string CreatedWithPluginVersion = "FCTComponentUserControls_Original_CreatedWithPluginVersion";
            }

            internal static class Tooltip
            {
                internal const string DefineTargetVersion = "FCTComponentUserControls_Tooltip_DefineTargetVersion";
                internal const string ComponentName = "FCTComponentUserControls_Tooltip_ComponentName";
                internal const string TargetVersion = "FCTComponentUserControls_Tooltip_TargetVersion";
                internal const string BaseVersion = "FCTComponentUserControls_Tooltip_BaseVersion";
                internal const string ComponentDeviceFamily = "FCTComponentUserControls_Tooltip_ComponentDeviceFamily";
            }
        }

        internal static class Preconditions
        {
            internal const string ClassicControllerNotSupported = "Preconditions_ClassicControllerNotSupported";
            internal const string NodeType = "Preconditions_NodeType";
            internal const string ComponentFileNotFound = "Preconditions_ComponentFileNotFound";
        }

        /// <summary>
        /// Language sits both here and in the nested Tooltip class, and they resolve to
        /// "WizardDialog_Language" and "WizardDialog_Tooltip_Language" respectively.
        /// </summary>
        internal static class WizardDialog
        {
            internal const string OK = "WizardDialog_OK";
            internal const string Language = "WizardDialog_Language";
            internal const string Next = "WizardDialog_Next";
            internal const string Back = "WizardDialog_Back";
            internal const string Finish = "WizardDialog_Finish";
            internal const string Title = "WizardDialog_Title";
            internal const string About = "WizardDialog_About";
            internal const string Cancel = "WizardDialog_Cancel";
            internal const string Help = "WizardDialog_Help";

            /// <summary>
            /// Pairs a Message with a Caption, the same shape used by BackMsgBox,
            /// ShowHelpFailedMsgbox and the three message-box groups under
            /// WizardSteps.ConversionSummary.
            /// </summary>
            internal static class AbortMsgBox
            {
                internal const string Message = "WizardDialog_AbortMsgBox_Message";
                internal const string Caption = "WizardDialog_AbortMsgBox_Caption";
            }

            internal static class BackMsgBox
            {
                internal const string Message = "WizardDialog_BackMsgBox_Message";
                internal const string Caption = "WizardDialog_BackMsgBox_Caption";
            }

            internal static class ShowHelpFailedMsgbox
            {
                /// <summary>
                /// The lower-case "box" in the class name carries into the value, since the value
                /// follows the class name exactly as spelled.
                /// </summary>
                internal const string Message = "WizardDialog_ShowHelpFailedMsgbox_Message";
                internal const string Caption = "WizardDialog_ShowHelpFailedMsgbox_Caption";
            }

            internal static class Tooltip
            {
                internal const string Language = "WizardDialog_Tooltip_Language";
            }
        }

        /// <summary>
        /// WizardStep and WizardSteps are separate top-level groups whose prefixes differ only by
        /// the trailing s. A constant added to the wrong group gets a different value,
        /// "WizardStep_..." instead of "WizardSteps_...".
        /// </summary>
        internal static class WizardStep
        {
            internal const string Creation = "WizardStep_Creation";
            internal const string Components = "WizardStep_Components";

            internal static class Tooltip
            {
                internal const string ProjectName = "WizardStep_Tooltip_ProjectName";
                internal const string ProjectVersion = "WizardStep_Tooltip_ProjectVersion";
                /// <summary>
                /// The value keeps the member name as written, in line with the path rule.
                /// </summary>
                internal const string AutorCreationDate = "WizardStep_Tooltip_AutorCreationDate";
            }
        }

        internal static class WizardSteps
        {
            internal static class ConversionSummary
            {
                internal const string SaveAs = "WizardSteps_ConversionSummary_SaveAs";
                internal const string Browse = "WizardSteps_ConversionSummary_Browse";
                internal const string Title = "WizardSteps_ConversionSummary_Title";

                internal static class GeneralExceptionMsgBox
                {
                    internal const string Message = "WizardSteps_ConversionSummary_GeneralExceptionMsgBox_Message";
                    internal const string Caption = "WizardSteps_ConversionSummary_GeneralExceptionMsgBox_Caption";
                }

                internal static class HasErrorsMsgBox
                {
                    internal const string Message = "WizardSteps_ConversionSummary_HasErrorsMsgBox_Message";
                    internal const string Caption = "WizardSteps_ConversionSummary_HasErrorsMsgBox_Caption";
                }

                /// <summary>
                /// Follows the same Filter and Title pairing as OpenArchiveFileDialog under
                /// SelectArchive, but the different path gives values such as
                /// "WizardSteps_ConversionSummary_SaveArchiveFileDialog_Filter".
                /// </summary>
                internal static class SaveArchiveFileDialog
                {
                    internal const string Filter = "WizardSteps_ConversionSummary_SaveArchiveFileDialog_Filter";
                    internal const string Title = "WizardSteps_ConversionSummary_SaveArchiveFileDialog_Title";
                }

                internal static class SecurityExceptionMsgBox
                {
                    internal const string Message = "WizardSteps_ConversionSummary_SecurityExceptionMsgBox_Message";
                    internal const string Caption = "WizardSteps_ConversionSummary_SecurityExceptionMsgBox_Caption";
                }
            }

            internal static class DefineConversions
            {
                internal const string Title = "WizardSteps_DefineConversions_Title";
            }

            internal static class PerformConversions
            {
                internal const string Perform = "WizardSteps_PerformConversions_Perform";
                internal const string Title = "WizardSteps_PerformConversions_Title";
            }

            internal static class SelectArchive
            {
                internal const string OpenArchiveHint = "WizardSteps_SelectArchive_OpenArchiveHint";
                internal const string FirstBrowse = "WizardSteps_SelectArchive_FirstBrowse";
                internal const string ArchiveFile = "WizardSteps_SelectArchive_ArchiveFile";
                internal const string NotAFCTArchive = "WizardSteps_SelectArchive_NotAFCTArchive";
                internal const string Browse = "WizardSteps_SelectArchive_Browse";
                internal const string Title = "WizardSteps_SelectArchive_Title";

                /// <summary>
                /// Sits four levels below the root, so its values join all four names, as in
                /// "WizardSteps_SelectArchive_OpenArchiveFileDialog_Title".
                /// </summary>
                internal static class OpenArchiveFileDialog
                {
                    internal const string Filter = "WizardSteps_SelectArchive_OpenArchiveFileDialog_Filter";
                    internal const string Title = "WizardSteps_SelectArchive_OpenArchiveFileDialog_Title";
                }
            }
        }
    }
}
