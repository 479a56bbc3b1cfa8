using System.Configuration;
using System.Diagnostics;

namespace MViewWin.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    internal sealed class MViewSett : ApplicationSettingsBase
    {
        private static MViewSett defaultInstance = (MViewSett)SettingsBase.Synchronized(new MViewSett());

        public static MViewSett Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool ResizeToFit
        {
            get
            {
                return (bool)this["ResizeToFit"];
            }
            set
            {
                this["ResizeToFit"] = value;
            }
        }
    }
}
