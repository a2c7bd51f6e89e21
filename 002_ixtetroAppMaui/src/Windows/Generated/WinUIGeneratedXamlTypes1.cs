/*
 * Declares the single COM interface, IXamlType with its IID and vtable, that an object tagged with
 * this details class exposes, so a XAML user type can be handed across the WinRT boundary.
 */
#pragma warning disable 1591

namespace WinRT.IxtetroVtableClasses
{
    internal sealed class ixtetro_App_Maui_ixtetro_App_Maui_XamlTypeInfo_XamlUserTypeWinRTTypeDetails : global::WinRT.IWinRTExposedTypeDetails
    {
        public global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[]
            {
                new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    IID = ABI.Microsoft.UI.Xaml.Markup.IXamlTypeMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlTypeMethods.AbiToProjectionVftablePtr
                },
            };
        }
    }
}

#pragma warning restore 1591
