/*
 * Lets the WinUI XAML runtime look up type metadata for this app. XamlMetaDataProvider answers
 * lookups by Type or by full name by passing them to one XamlTypeInfoProvider that it creates on
 * first use, and it declares no XML namespace mappings. A companion details class gives the COM
 * interface entry, the IXamlMetadataProvider IID paired with its vtable, that is exposed when the
 * provider crosses the WinRT boundary.
 */
#pragma warning disable 1591

namespace ixtetro.App.Maui.ixtetro_App_Maui_XamlTypeInfo
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Runtime.InteropServices;
    using global::System.Text;
    using global::Microsoft.UI.Xaml;
    using global::Microsoft.UI.Xaml.Data;
    using global::Microsoft.UI.Xaml.Input;
    using global::Microsoft.UI.Xaml.Media;
    using global::Microsoft.UI.Xaml.Controls;
    using global::Microsoft.UI.Xaml.Controls.Primitives;
    using global::Microsoft.UI.Xaml.Markup;
    using global::Microsoft.UI.Xaml.Media.Animation;
    using global::Microsoft.UI.Xaml.Navigation;

    /// <summary>
    /// Points the WinRT interop layer at the details class below for the list of interfaces this
    /// object exposes.
    /// </summary>
    [WinRT.WinRTExposedType(typeof(global::WinRT.IxtetroVtableClasses.ixtetro_App_Maui_ixtetro_App_Maui_XamlTypeInfo_XamlMetaDataProviderWinRTTypeDetails))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2609")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IXamlMetadataProvider")]
    public sealed class XamlMetaDataProvider : global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider
    {
        private global::ixtetro.App.Maui.ixtetro_App_Maui_XamlTypeInfo.XamlTypeInfoProvider _provider;
        /// <summary>
        /// Created on the first lookup and kept for the life of this provider, so both GetXamlType
        /// overloads share one instance and its state.
        /// </summary>
        private global::ixtetro.App.Maui.ixtetro_App_Maui_XamlTypeInfo.XamlTypeInfoProvider Provider
        {
            get
            {
                if (_provider==null)
                {
                    _provider = new global::ixtetro.App.Maui.ixtetro_App_Maui_XamlTypeInfo.XamlTypeInfoProvider();
                }
                return _provider;
            }
        }

        [global::Windows.Foundation.Metadata.DefaultOverloadAttribute]
        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlType(global::System.Type type)
        {
            return Provider.GetXamlTypeByType(type);
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlType(string fullName)
        {
            return Provider.GetXamlTypeByName(fullName);
        }

        public global::Microsoft.UI.Xaml.Markup.XmlnsDefinition[] GetXmlnsDefinitions()
        {
            // Returns a new zero-length array on each call, so no XML namespace definitions are
            // contributed.
            return new global::Microsoft.UI.Xaml.Markup.XmlnsDefinition[0];
        }
    }
}

namespace WinRT.IxtetroVtableClasses
{
    internal sealed class ixtetro_App_Maui_ixtetro_App_Maui_XamlTypeInfo_XamlMetaDataProviderWinRTTypeDetails : global::WinRT.IWinRTExposedTypeDetails
    {
        public global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces()
        {
            return new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[]
            {
                new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    // Pairs the interface id with its table of native-callable entry points;
                    // native code that asks for this IID gets this vtable.
                    IID = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.IID,
                    Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlMetadataProviderMethods.AbiToProjectionVftablePtr
                },
            };
        }
    }
}

#pragma warning restore 1591
