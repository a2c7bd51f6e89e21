/*
 * Lists the two COM interfaces, IApplicationOverrides and IXamlMetadataProvider, that an object
 * tagged with this details class exposes to native WinUI code.
 */
#pragma warning disable 1591

namespace WinRT.IxtetroVtableClasses
{
    internal sealed class ixtetro_App_Maui_WinUI_AppWinRTTypeDetails : global::WinRT.IWinRTExposedTypeDetails
    {
        public global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[]
            {
                new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    // The overrides entry lets native code call back into the managed application
                    // overrides; the metadata entry below lets it query types through the same
                    // object.
                    IID = ABI.Microsoft.UI.Xaml.IApplicationOverridesMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.IApplicationOverridesMethods.AbiToProjectionVftablePtr
                },
                new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    IID = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.AbiToProjectionVftablePtr
                },
            };
        }
    }
}

#pragma warning restore 1591
