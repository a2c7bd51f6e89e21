/*
 * Decides whether a binding needs a setter, that is, whether its mode can write values back to the
 * source.
 */
#pragma warning disable 1591

namespace Microsoft.Maui.Controls.Generated
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Runtime.InteropServices;
    using global::System.Text;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.BindingSourceGen, Version=11.0.0.0, Culture=neutral, PublicKeyToken=null", "11.0.0.0")]
    internal static class GeneratedBindingInterceptors
    {
        /// <summary>
        /// TwoWay and OneWayToSource always need one; Default needs one only when the property's
        /// own default mode is one of those, so Default on a property that defaults to OneWay
        /// returns false.
        /// </summary>
        private static bool ShouldUseSetter(global::Microsoft.Maui.Controls.BindingMode mode, global::Microsoft.Maui.Controls.BindableProperty bindableProperty)
        {
            return mode == global::Microsoft.Maui.Controls.BindingMode.TwoWay 
                || mode == global::Microsoft.Maui.Controls.BindingMode.OneWayToSource
                || (mode == global::Microsoft.Maui.Controls.BindingMode.Default && (bindableProperty.DefaultBindingMode == global::Microsoft.Maui.Controls.BindingMode.TwoWay || bindableProperty.DefaultBindingMode == global::Microsoft.Maui.Controls.BindingMode.OneWayToSource));
        }

        /// <summary>
        /// With no property to inspect, Default counts as possibly writing back and returns true;
        /// any other mode, such as OneWay, returns false.
        /// </summary>
        private static bool ShouldUseSetter(global::Microsoft.Maui.Controls.BindingMode mode)
        {
            return mode == global::Microsoft.Maui.Controls.BindingMode.TwoWay 
                || mode == global::Microsoft.Maui.Controls.BindingMode.OneWayToSource
                || mode == global::Microsoft.Maui.Controls.BindingMode.Default;
        }
    }
}

#pragma warning restore 1591
