/*
 * Declares the item-wrapping delegate that list enumerators use and the descriptive-properties
 * interface that the wrappers implement.
 */
using System;
using System.Windows.Forms;

namespace nsoftware.core
{
    internal delegate Object IBDotNetWrap(Object o);

    internal interface IDescriptiveProps
    {
        string[] GetDescriptiveProps();
        bool GetShouldSerialize();
    }
}
