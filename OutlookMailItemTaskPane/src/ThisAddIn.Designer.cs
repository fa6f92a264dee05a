namespace OutlookMailItemTaskPane {
    
    /// <summary>
    /// The VSTO designer part of the add-in: the host items the runtime hands over and the
    /// initialisation it calls before InternalStartup and Startup.
    /// </summary>
    [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [global::System.Security.Permissions.PermissionSet(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : global::Microsoft.Office.Tools.Outlook.OutlookAddInBase {
        
        internal global::Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        
        internal global::Microsoft.Office.Interop.Outlook.Application Application;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ThisAddIn(global::System.IServiceProvider serviceProvider) : base(serviceProvider) {
            Globals.ThisAddIn = this;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void Initialize() {
            base.Initialize();
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Outlook.Application>();
            this.CustomTaskPanes = this.GetHostItem<global::Microsoft.Office.Tools.CustomTaskPaneCollection>();
            Globals.ThisAddIn = this;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FinishInitialization() {
            this.InternalStartup();
        }
    }
    
    internal sealed partial class Globals {
        
        private Globals() {
        }
        
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
