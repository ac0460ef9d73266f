using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;
namespace My
{
    [GeneratedCode("MyTemplate", "10.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyApplication : ApplicationBase
    {
        [DebuggerNonUserCode()]
        public MyApplication() : base()
        {
        }
    }
}
