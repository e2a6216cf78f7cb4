namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time
{
    using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time.Properties;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinToolTip;

    partial class TimeControl
    {
        private System.ComponentModel.IContainer components;
        private UltraDateTimeEditor pcTimeEditor;
        private UltraDateTimeEditor pecTimeEditor;
        private UltraDateTimeEditor pcCurrentTimeEditor;
        private UltraButton syncCustomUtcTimeToPec;
        private System.Windows.Forms.Timer timer1;
        private UltraButton syncCurrentTimeToPecButton;
        private UltraLabel pecTimeLabel;
        private UltraLabel timeInputLabel;
        private UltraLabel currentPCTimeLabel;
        private UltraToolTipManager ultraToolTipManager1;
        private UltraLabel currentPCTimeLabelLocal;
        private UltraDateTimeEditor pcCurrentTimeEditorLocal;
        private UltraLabel timeInputLabelLocal;
        private UltraButton syncCustomLocalTimeToPec;
        private UltraDateTimeEditor pcTimeEditorLocal;
        private UltraLabel pecTimeLabelLocal;
        private UltraDateTimeEditor pecTimeEditorLocal;
    }
}
