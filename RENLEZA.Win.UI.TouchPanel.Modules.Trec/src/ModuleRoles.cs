namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Roles for IEC Transient Recorder module. Defines which roles can do what.
    /// </summary>
    static class ModuleRoles
    {
        /// <summary>
        /// Role that grants the user permissions to read content from the Transient Recorder's memory.
        /// (Used in most cases) 
        /// </summary>
        public const string ReadRecorderData = "Transient Recorder: Read Recorder Data";

        /// <summary>
        /// Role that grants the user permissions to trigger the Transient Recorder.
        /// </summary>
        public const string TriggerRecorder = "Transient Recorder: Trigger";

        /// <summary>
        /// Role that grants the user permissions to configure Auto-Read.
        /// </summary>
        public const string ConfigureAutoRead = "Transient Recorder: Configure Auto-Read";

        /// <summary>
        /// Role that grants the user permissions to configure the Transient Recorder.
        /// </summary>
        public const string ConfigureRecorder = "Transient Recorder: Configure Recorder";
    }
}
