/*
 * Runs AccessWindowsAppSDK as a module initializer, so it executes once, before other code in this
 * module runs.
 */
namespace Microsoft.Windows.ApplicationModel.WindowsAppRuntime.Common
{
    using System.Runtime.CompilerServices;

    class AutoInitialize
    {
        [ModuleInitializer]
        internal static void InitializeWindowsAppSDK()
        {
            global::Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS.AutoInitialize.AccessWindowsAppSDK();
        }
    }
}
