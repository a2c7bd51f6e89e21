/*
 * Declares the single COM interface, IXamlMember with its IID and vtable, that an object tagged
 * with this details class exposes, so member metadata can be passed to native XAML code as that
 * interface.
 */
#pragma warning disable 1591

namespace WinRT.IxtetroVtableClasses
{
    internal sealed class ixtetro_App_Maui_ixtetro_App_Maui_XamlTypeInfo_XamlMemberWinRTTypeDetails : global::WinRT.IWinRTExposedTypeDetails
    {
        public global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[]
            {
                new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    IID = ABI.Microsoft.UI.Xaml.Markup.IXamlMemberMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlMemberMethods.AbiToProjectionVftablePtr
                },
            };
        }
    }
}

#pragma warning restore 1591
