/*
 * Links native holder structs to managed WPF objects and supplies a few WPF helpers for the native
 * side. Each holder keeps one pointer-sized slot at its start. That slot holds either a GCHandle,
 * which pins a managed object as reachable, or a raw native interface pointer that is only read
 * back. The GCHandle lifecycle runs in a fixed order: Create or Store writes a new handle into the
 * slot, Get, Fetch and Set use it, and Release frees it once and nulls the slot. The remaining
 * members register static cleanup routines with _atexit_m, filter file-name text, measure cell
 * text, build table cells and clear tile content.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Embedded;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

internal partial class Module1
{
    /// <summary>
    /// Reads the holder's first pointer-sized field as a GCHandle, frees it and writes null back,
    /// so the managed dialog can then be collected. On a second call the slot is null, and
    /// converting a zero IntPtr to GCHandle throws InvalidOperationException instead of freeing
    /// twice.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseExtDialogHandle(ExtDialogHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates a normal (strong) GCHandle to t, which keeps the dialog alive until
    /// ReleaseExtDialogHandle runs. Whatever the slot held before is overwritten without being
    /// freed, so the holder should be empty when this is called. Returning the holder lets native
    /// callers chain the call like a constructor.
    /// </summary>
    internal unsafe static ExtDialogHandle* StoreExtDialogHandle(ExtDialogHandle* holder, WpfExtDialog t)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(t);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Turns the slot back into a GCHandle and casts its Target. A handle made by
    /// CreateEditMaterialHandle and not yet given a proxy through SetEditMaterialProxy yields null.
    /// A target of another type makes the cast throw InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiEditMaterialDlg.delegate_proxy_type GetEditMaterialProxy(EditMaterialHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiEditMaterialDlg.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetEditMaterialProxy, so both return the same object for the same holder.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiEditMaterialDlg.delegate_proxy_type FetchEditMaterialProxy(EditMaterialHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiEditMaterialDlg.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the target of the handle already in the slot and leaves the slot value unchanged.
    /// GCHandle is a struct, but setting Target updates the runtime's handle table entry, so later
    /// Get or Fetch calls on this holder see t. The holder must have gone through
    /// CreateEditMaterialHandle first.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static EditMaterialHandle* SetEditMaterialProxy(EditMaterialHandle* holder, WpfGuiEditMaterialDlg.delegate_proxy_type t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the handle and nulls the slot. After this, Get, Fetch and Set on the holder fail
    /// because the slot no longer holds a valid handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseEditMaterialHandle(EditMaterialHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates a handle with a null target, so the slot holds a valid handle before any proxy
    /// exists. SetEditMaterialProxy then fills it in.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static EditMaterialHandle* CreateEditMaterialHandle(EditMaterialHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    internal static void CleanupOptionsDlgStatic()
    {
    }

    internal unsafe static void RegisterOptionsDlgStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupOptionsDlgStatic));
#pragma warning restore 612
    }

    internal unsafe static void ReleaseOptionsDlg(IGuiOptionsDlg* self)
    {
    }

    internal unsafe static void ReleaseOptionsDlgV2(IGuiOptionsDlgV2* self)
    {
    }

    internal unsafe static void ReleaseWpfOptionsDlg(WpfGuiOptionsDlg* self)
    {
    }

    /// <summary>
    /// Returns the slot's content as a native interface pointer with no GCHandle involved, so
    /// nothing is allocated, kept alive or freed here.
    /// </summary>
    internal unsafe static IGeoTileV2* ReadTileV2Slot(TileV2Handle* holder)
    {
        return (IGeoTileV2*)(*(sbyte**)holder);
    }

    /// <summary>
    /// Identical to ReadTileV2Slot.
    /// </summary>
    internal unsafe static IGeoTileV2* ReadTileV2Alias(TileV2Handle* holder)
    {
        return (IGeoTileV2*)(*(sbyte**)holder);
    }

    /// <summary>
    /// Follows the same GCHandle lookup as the other getters. The dictionary comes back as the same
    /// instance StoreOptionsMap pinned, so changes made through it are seen by every holder user.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Dictionary<string, Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Option> GetOptionsMap(OptionsMapHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (Dictionary<string, Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Option>)managedObject.Target!;
    }

    /// <summary>
    /// Frees the handle made by StoreOptionsMap and nulls the slot. Each Store needs exactly one
    /// matching Release.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseOptionsMapHandle(OptionsMapHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Pins the dictionary with a strong GCHandle and writes it into the slot, overwriting the slot
    /// without freeing it. This family has no Create or Set, so the object is fixed when it is
    /// stored.
    /// </summary>
    internal unsafe static OptionsMapHandle* StoreOptionsMap(OptionsMapHandle* holder, Dictionary<string, Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Option> t)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(t);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Casts the handle target back to the option-item collection stored by StoreOptionItems.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Collection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.OptionItem> GetOptionItems(OptionItemsHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (Collection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.OptionItem>)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetOptionItems.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Collection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.OptionItem> FetchOptionItems(OptionItemsHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (Collection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.OptionItem>)managedObject.Target!;
    }

    /// <summary>
    /// Frees the handle and nulls the slot. Both getters must not be used on this holder
    /// afterwards.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseOptionItemsHandle(OptionItemsHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Pins the collection with a strong handle. The slot is overwritten without being freed, so
    /// this is meant for an empty holder.
    /// </summary>
    internal unsafe static OptionItemsHandle* StoreOptionItems(OptionItemsHandle* holder, Collection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.OptionItem> t)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(t);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Returns the options data object pinned by StoreOptionsData.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Data GetOptionsData(OptionsDataHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Data)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetOptionsData.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Data FetchOptionsData(OptionsDataHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Data)managedObject.Target!;
    }

    /// <summary>
    /// Frees the handle and nulls the slot, ending the pin that StoreOptionsData made.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseOptionsDataHandle(OptionsDataHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Pins the data object with a strong GCHandle and writes it into the slot, following the same
    /// overwrite rule as the other Store methods.
    /// </summary>
    internal unsafe static OptionsDataHandle* StoreOptionsData(OptionsDataHandle* holder, Syrevex.Shared.UI.WPF.GuiDlgWidgets.OptionsDlg.Data t)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(t);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Reads the options-dialog proxy. The result is null between CreateWpfOptionsHandle and the
    /// first SetWpfOptionsProxy.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiOptionsDlg.delegate_proxy_type GetWpfOptionsProxy(WpfOptionsProxyHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiOptionsDlg.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetWpfOptionsProxy.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiOptionsDlg.delegate_proxy_type FetchWpfOptionsProxy(WpfOptionsProxyHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiOptionsDlg.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Swaps the target in place, so the handle value seen by native code stays the same while the
    /// proxy changes.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static WpfOptionsProxyHandle* SetWpfOptionsProxy(WpfOptionsProxyHandle* holder, WpfGuiOptionsDlg.delegate_proxy_type t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the handle and nulls the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseWpfOptionsHandle(WpfOptionsProxyHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates an empty handle with a null target, to be filled by SetWpfOptionsProxy.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static WpfOptionsProxyHandle* CreateWpfOptionsHandle(WpfOptionsProxyHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Passes the block straight to DestroyNativeBlock92. Any cleanup done there happens within this call.
    /// </summary>
    internal unsafe static void ReleaseNativeBlock92(NativeBlock92* self)
    {
        DestroyNativeBlock92(self);
    }

    internal unsafe static void ReleaseNativeBlock101(NativeBlock101* self)
    {
    }

    /// <summary>
    /// Nulls the tile pointer slot without releasing anything, so whatever it pointed to is simply
    /// no longer referenced through it.
    /// </summary>
    internal unsafe static void ClearTilePointer(IGeoTile** t)
    {
        (*(sbyte**)t) = null;
    }

    /// <summary>
    /// Registers CleanupFirstOptionsBuilderStatic to run at exit through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterFirstOptionsBuilderStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupFirstOptionsBuilderStatic));
#pragma warning restore 612
    }

    internal static void CleanupFirstOptionsBuilderStatic()
    {
    }

    /// <summary>
    /// Registers CleanupSecondOptionsBuilderStatic the same way.
    /// </summary>
    internal unsafe static void RegisterSecondOptionsBuilderStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupSecondOptionsBuilderStatic));
#pragma warning restore 612
    }

    internal static void CleanupSecondOptionsBuilderStatic()
    {
    }

    internal static void InitOptionsBuilderStatics()
    {
    }

    internal unsafe static void ReleaseNativeBlock48F(NativeBlock48F* self)
    {
    }

    internal unsafe static void ReleaseOptionsBuilder(IGuiOptionsDlgBuilder* self)
    {
    }

    /// <summary>
    /// Raw read of the slot as a native options-dialog interface pointer. It does not go through a
    /// GCHandle.
    /// </summary>
    internal unsafe static IGuiOptionsDlgV2* ReadOptionsV2Pointer(OptionsV2Handle* holder)
    {
        return (IGuiOptionsDlgV2*)(*(sbyte**)holder);
    }

    internal unsafe static void ReleaseTimerListener(Syrevex.ITimerListener* self)
    {
    }

    /// <summary>
    /// Raw read of the slot as a native writer pointer, with no ownership change.
    /// </summary>
    internal unsafe static IGeoQualDataStoreWriter* ReadDataStoreWriter(DataStoreHandle* holder)
    {
        return (IGeoQualDataStoreWriter*)(*(sbyte**)holder);
    }

    internal static void CleanupFirstSimpleDlgStatic()
    {
    }

    /// <summary>
    /// Each of the four simple-dialog registrations hands its own matching empty cleanup routine to
    /// _atexit_m.
    /// </summary>
    internal unsafe static void RegisterFirstSimpleDlgStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupFirstSimpleDlgStatic));
#pragma warning restore 612
    }

    internal static void CleanupSecondSimpleDlgStatic()
    {
    }

    internal unsafe static void RegisterSecondSimpleDlgStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupSecondSimpleDlgStatic));
#pragma warning restore 612
    }

    internal unsafe static void RegisterThirdSimpleDlgStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupThirdSimpleDlgStatic));
#pragma warning restore 612
    }

    internal static void CleanupThirdSimpleDlgStatic()
    {
    }

    internal unsafe static void RegisterFourthSimpleDlgStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupFourthSimpleDlgStatic));
#pragma warning restore 612
    }

    internal static void CleanupFourthSimpleDlgStatic()
    {
    }

    internal unsafe static void ReleaseLogEventHandler(ILogReplayer.ILogEventHandler* self)
    {
    }

    internal unsafe static void ReleaseSimpleDlgCursorPos(IGuiSimpleDlgSetCursorPos* self)
    {
    }

    internal static void InitSimpleDlgStatics()
    {
    }

    internal unsafe static void ReleaseNativeBlock48G(NativeBlock48G* self)
    {
    }

    internal static void InitErrorSuppressorStatics()
    {
    }

    internal unsafe static void ReleaseNativeBlock40H(NativeBlock40H* self)
    {
    }

    internal unsafe static void ReleaseErrorSuppressor(IDlgErrorSuppressor* self)
    {
    }

    /// <summary>
    /// Serves as a TextChanged handler and strips every character that Path.GetInvalidFileNameChars
    /// reports. The sender must be a TextBox, because the as-cast result is used without a null
    /// check. Writing Text raises TextChanged again, but that second pass finds nothing to remove,
    /// leaves wasInvalid false and stops. For example, typing '/' into "abc" after "ab" gives
    /// "ab/c" with the caret at 3; it becomes "abc" and the caret is put back at 3.
    /// </summary>
    internal static void FilterFileNameInput(object sender, TextChangedEventArgs e)
    {
        // Restrict characters in dialog identifier
        TextBox textbox = sender as TextBox;
        int selectionStart = textbox.SelectionStart;

        String currentText = textbox.Text;
        bool wasInvalid = false;
        // The invalid set comes from the platform, so which characters are removed depends on the
        // OS the process runs on.
        char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
        for (int i = 0; i < invalidChars.Length; ++i)
        {
            String invalidString = invalidChars[i].ToString();
            if (currentText.Contains(invalidString))
            {
                currentText = currentText.Replace(invalidString, "");
                wasInvalid = true;
            }
        }

        // Only reassigns Text when something was removed, which keeps the caret untouched and
        // avoids another TextChanged during normal typing.
        if (wasInvalid)
        {
            textbox.Text = currentText;
            textbox.SelectionStart = selectionStart;
        }
    }

    /// <summary>
    /// Treats the range's first slot as the base of an array of 16-byte GeoCString elements and
    /// returns the address of element _Pos. For example, _Pos 3 gives base + 48 bytes. No bounds
    /// check is made, and the ulong multiply is unchecked.
    /// </summary>
    internal unsafe static GeoCString* OffsetStringRange(StringRange* range, ulong _Pos)
    {
        return (GeoCString*)((*(sbyte**)range) + (long)(_Pos * 0x10ul));
    }

#pragma warning disable 612
    [SecuritySafeCritical]
    internal static unsafe WpfGuiSimpleDlg.delegate_proxy_type GetSimpleDlgProxy(SimpleDlgProxyHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiSimpleDlg.delegate_proxy_type)managedObject.Target!;
    }
#pragma warning restore 612

    /// <summary>
    /// Same lookup as GetSimpleDlgProxy, returning null until SetSimpleDlgProxy has run.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiSimpleDlg.delegate_proxy_type FetchSimpleDlgProxy(SimpleDlgProxyHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiSimpleDlg.delegate_proxy_type)managedObject.Target!;
    }

#pragma warning disable 612
    /// <summary>
    /// Replaces the handle target in place. The slot must already hold a handle from
    /// CreateSimpleDlgHandle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static SimpleDlgProxyHandle* SetSimpleDlgProxy(SimpleDlgProxyHandle* holder, WpfGuiSimpleDlg.delegate_proxy_type t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }
#pragma warning restore 612

    /// <summary>
    /// Frees the simple-dialog handle and nulls the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseSimpleDlgHandle(SimpleDlgProxyHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates the empty handle that SetSimpleDlgProxy later fills.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static SimpleDlgProxyHandle* CreateSimpleDlgHandle(SimpleDlgProxyHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    internal unsafe static void ReleaseTableCellListener(IGeoTableCellListener* self)
    {
    }

    internal unsafe static void ReleaseLifetimeListener(IGeoLifetimeListener* self)
    {
    }

    /// <summary>
    /// Gets an IGuiTableCell from the Svc service lookup and fills in position, value and edit
    /// flag. The table pointer is not read. Whether each call gets a fresh cell depends on how Svc
    /// resolves IGuiTableCell.
    /// </summary>
    internal unsafe static IGuiTableCell CreateTableCell(WpfGuiTable* table, int row, int col, object str, [MarshalAs(UnmanagedType.U1)] bool allowEdit)
    {
        IGuiTableCell pCell = Svc<IGuiTableCell>.Value;
        pCell.Row = row;
        pCell.Column = col;
        pCell.Value = str;
        pCell.AllowEdit = allowEdit;
        return pCell;
    }

    /// <summary>
    /// Returns a column width in device-independent pixels for one cell value. Text is rendered at
    /// the given font size; a DropdownList is measured by its longest item; any other type, or no
    /// text, gives 0.
    /// </summary>
    internal unsafe static double MeasureLongestItemWidth(
        WpfGuiTable* table,
        Object obj,
        System.Windows.Media.FontFamily family,
        FontStyle style,
        FontWeight weight,
        double size
    )
    {
        // Look for a string
        var str = obj as String;
        if (str == null)
        {
            // Perhaps it's a dropdown? Find the item with the largest number of characters
            var dropdown = obj as DropdownList;
            if (dropdown is not null)
            {
                int bestLength = 0;
                String? best = null;
                // Items are enumerated as String, so a non-string item throws
                // InvalidCastException. Because the comparison is strict, the first of several
                // equally long items wins. Empty strings never beat the starting length of 0, so a
                // list of only empty items measures as 0.
                foreach (String itemStr in dropdown.ItemsSource)
                {
                    if (itemStr.Length > bestLength)
                    {
                        bestLength = itemStr.Length;
                        best = itemStr;
                    }
                }
                str = best;
            }
        }

        // Measure
        if (str != null)
        {
            Typeface typeface = new Typeface(
                fontFamily: family,
                style: style,
                weight: weight,
                stretch: FontStretches.Normal
            );
            // The font size is treated as points and scaled by 4/3, so 9 pt becomes 12 DIPs. Width
            // depends on the current culture and the given typeface, with stretch fixed to Normal.
            FormattedText formattedText = new FormattedText(
                str,
                CultureInfo.CurrentCulture,
                System.Windows.FlowDirection.LeftToRight,
                typeface,
                size * (4.0 / 3.0), // points to device-independent pixels
                Brushes.Black
            );
            double w = formattedText.Width + 5; // cell margins
            return w;
        }
        return 0;
    }

    /// <summary>
    /// Appends three asterisks to the label, so "Name" becomes "Name***". The table pointer is not
    /// used.
    /// </summary>
    internal unsafe static String MaskLabelText(WpfGuiTable* table, string label) { return label + "***"; }

    /// <summary>
    /// Raw reads of native cell and table pointers from their holders. No managed object is
    /// involved and nothing is retained.
    /// </summary>
    internal unsafe static IGeoListTableCell* ReadListCellPointer(ListCellHandle* holder)
    {
        return (IGeoListTableCell*)(*(sbyte**)holder);
    }

    internal unsafe static IGeoTableV2* ReadTableV2Pointer(TableV2Handle* holder)
    {
        return (IGeoTableV2*)(*(sbyte**)holder);
    }

    internal unsafe static IGeoTableV2* ReadTableV2Alias(TableV2Handle* holder)
    {
        return (IGeoTableV2*)(*(sbyte**)holder);
    }

    internal unsafe static IGeoCheckBoxTableCell* ReadCheckBoxCellPointer(CheckBoxCellHandle* holder)
    {
        return (IGeoCheckBoxTableCell*)(*(sbyte**)holder);
    }

    /// <summary>
    /// Casts the pinned target to IGuiTable; it is null until SetGuiTable runs.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IGuiTable GetGuiTable(GuiTableHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (IGuiTable)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetGuiTable.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IGuiTable FetchGuiTable(GuiTableHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (IGuiTable)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the table object held by the existing handle in place.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static GuiTableHandle* SetGuiTable(GuiTableHandle* holder, IGuiTable t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the table handle and nulls the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseGuiTableHandle(GuiTableHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates an empty table handle for SetGuiTable to fill.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static GuiTableHandle* CreateGuiTableHandle(GuiTableHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Casts the pinned target to IGuiDataGrid; it is null before SetDataGrid.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IGuiDataGrid GetDataGrid(DataGridHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (IGuiDataGrid)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetDataGrid.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IGuiDataGrid FetchDataGrid(DataGridHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (IGuiDataGrid)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the data-grid target in place, leaving the slot value unchanged.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static DataGridHandle* SetDataGrid(DataGridHandle* holder, IGuiDataGrid t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the data-grid handle and nulls the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseDataGridHandle(DataGridHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates the empty data-grid handle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static DataGridHandle* CreateDataGridHandle(DataGridHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Reads the table proxy. It is null between CreateWpfTableHandle and SetWpfTableProxy.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiTable.delegate_proxy_type GetWpfTableProxy(WpfTableProxyHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiTable.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetWpfTableProxy.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfGuiTable.delegate_proxy_type FetchWpfTableProxy(WpfTableProxyHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfGuiTable.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the table proxy target in place.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static WpfTableProxyHandle* SetWpfTableProxy(WpfTableProxyHandle* holder, WpfGuiTable.delegate_proxy_type t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the table proxy handle and nulls the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseWpfTableHandle(WpfTableProxyHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates the empty table proxy handle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static WpfTableProxyHandle* CreateWpfTableHandle(WpfTableProxyHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Reports every tile as enabled without reading it. The U1 marshalling makes the bool a single
    /// byte at the native boundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsTileEnabled(WpfGuiTile* self)
    {
        return true;
    }

    internal unsafe static void ReleaseWpfTile(WpfGuiTile* self)
    {
    }

    internal unsafe static void ReleaseGuiTile(IGuiTile* self)
    {
    }

    /// <summary>
    /// Registers CleanupTileFactoryStatic to run at exit through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterTileFactoryStaticCleanup()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&CleanupTileFactoryStatic));
#pragma warning restore 612
    }

    internal static void CleanupTileFactoryStatic()
    {
    }

    internal static void InitTileFactoryStatics()
    {
    }

    internal unsafe static void ReleaseNativeBlock40U(NativeBlock40U* self)
    {
    }

    /// <summary>
    /// Reads the GeoCString's first field as a pointer to a null-terminated UTF-16 string, builds a
    /// managed String from it and looks up the hosting control by that name. Names with no control
    /// are ignored. Otherwise Content is cleared, which drops the control's reference to the tile's
    /// managed object.
    /// </summary>
    internal unsafe static void ClearTileContentByName(WpfGuiTileFactory* factory, GeoCString* @ref)
    {
        // Certain geometry tile dialogs perform delayed destruction
        // By setting their content to NULL directly, we ensure that their
        // underlying .NET object gets destroyed at a controlled time
        IGuiTileHostService hostService = Svc<IGuiTileHostService>.Value;
        var control = hostService.GetControlFor(new String(*(char**)@ref));
        if (control != null)
            control.Content = null;
    }

    internal unsafe static void ReleaseTrendDlg(IGuiTrendAnalysisDlg* self)
    {
    }

    /// <summary>
    /// Hands the block to DestroyNativeBlock91. This method adds nothing else.
    /// </summary>
    internal unsafe static void ReleaseTrendDlgHandle(NativeBlock91* self)
    {
        DestroyNativeBlock91(self);
    }

    /// <summary>
    /// Reads the highlight handler proxy. It is null until SetHighlightHandler runs.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfHighlightedHandler.delegate_proxy_type GetHighlightHandler(HighlightHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfHighlightedHandler.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetHighlightHandler.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfHighlightedHandler.delegate_proxy_type FetchHighlightHandler(HighlightHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfHighlightedHandler.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the highlight handler target in place.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static HighlightHandle* SetHighlightHandler(HighlightHandle* holder, WpfHighlightedHandler.delegate_proxy_type t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the highlight handle and nulls the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseHighlightHandle(HighlightHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates the empty highlight handle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static HighlightHandle* CreateHighlightHandle(HighlightHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Reads the item-renamed proxy. It is null until SetItemRenamedProxy runs.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfItemRenamedHandler.delegate_proxy_type GetItemRenamedProxy(ItemRenamedHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfItemRenamedHandler.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Same lookup as GetItemRenamedProxy.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WpfItemRenamedHandler.delegate_proxy_type FetchItemRenamedProxy(ItemRenamedHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (WpfItemRenamedHandler.delegate_proxy_type)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the item-renamed target in place.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ItemRenamedHandle* SetItemRenamedProxy(ItemRenamedHandle* holder, WpfItemRenamedHandler.delegate_proxy_type t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the item-renamed handle and nulls the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseItemRenamedHandle(ItemRenamedHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates the empty item-renamed handle.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ItemRenamedHandle* CreateItemRenamedHandle(ItemRenamedHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }

    /// <summary>
    /// Registers NoOpAtExitHandler with _atexit_m. The handler has an empty body, so nothing runs
    /// at exit.
    /// </summary>
    internal unsafe static void RegisterNoOpAtExit()
    {
#pragma warning disable 612
        _atexit_m((delegate*<void>)(&NoOpAtExitHandler));
#pragma warning restore 612
    }

    internal static void NoOpAtExitHandler()
    {
    }

    internal static void NoOpFlushHandler()
    {
    }

    internal unsafe static void ResetLicenseStub(NativeBlock48E* self)
    {
    }

    internal unsafe static void ResetLicenseTimerDlg(IGuiLicenseTimerDlg* self)
    {
    }

    /// <summary>
    /// Returns the pinned license timer dialog. This family has a single getter and no Store, so
    /// the dialog arrives only through SetLicenseTimerDialog after CreateLicenseTimerHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.GuiDlgWidgets.LicenseTimerDialog GetLicenseTimerDialog(LicenseTimerHandle* holder)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.LicenseTimerDialog)managedObject.Target!;
    }

    /// <summary>
    /// Replaces the dialog held by the existing handle in place.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static LicenseTimerHandle* SetLicenseTimerDialog(LicenseTimerHandle* holder, Syrevex.Shared.UI.WPF.GuiDlgWidgets.LicenseTimerDialog t)
    {
        IntPtr handle = (IntPtr)((*(sbyte**)holder)!);
        GCHandle managedObject = (GCHandle)handle;
        managedObject.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the license timer handle and nulls the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseLicenseTimerHandle(LicenseTimerHandle* holder)
    {
        GCHandle handle = (GCHandle)(IntPtr)((*(sbyte**)holder)!);
        handle.Free();
        (*(sbyte**)holder) = null;
    }

    /// <summary>
    /// Allocates the empty license timer handle with a null target.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static LicenseTimerHandle* CreateLicenseTimerHandle(LicenseTimerHandle* holder)
    {
        IntPtr nativeValue = (IntPtr)GCHandle.Alloc(null);
        (*(sbyte**)holder) = (sbyte*)nativeValue;
        return holder;
    }
}
