/*
 * Gathers P/Invoke declarations for user32, gdi32, comctl32 and uxtheme, together with the
 * structures they exchange with native code. Many SendMessage overloads share one entry point and
 * differ only in how wParam or lParam is marshaled: as an integer, a pointer, a string, a COM
 * interface, or the address of a structure. Every structure here has sequential layout, so fields
 * reach native memory in declaration order. The four classes among them travel as pointers without
 * ref. A caller picks the overload whose payload matches what the receiving window reads for that
 * message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NativeInterop
{
    static class NativeMethods2
    {
        /// <summary>
        /// Parameters are window handle, message, wParam and lParam; with CharSet.Auto and no
        /// ExactSpelling the runtime binds the Unicode SendMessageW export. The call returns only
        /// after the target window procedure has handled the message, yielding its LRESULT. This is
        /// the only SendMessage overload that sets SetLastError, so Marshal.GetLastWin32Error is
        /// meaningful after it alone.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, Int32 p3);
        /// <summary>
        /// Passes wParam as a pointer-sized value, for messages whose wParam carries a handle or
        /// address.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, IntPtr p2, Int32 p3);
        /// <summary>
        /// Passes lParam as a pointer-sized value; IntPtr.Zero sends a null lParam.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3);
        /// <summary>
        /// ref sends the address of the caller's structure, and fields the window writes appear in
        /// the caller's copy afterwards; the String field makes the marshaler copy through a native
        /// buffer rather than pin.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref ListViewItemInfo p3);
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref ComboBoxInfo p3);
        /// <summary>
        /// BoundsRect has RECT's field order, so a window that reads or fills a rectangle through
        /// lParam sees left, top, right and bottom directly.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref BoundsRect p3);
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref WindowClassInfo p3);
        /// <summary>
        /// HeaderItemInfo is a class, so it already travels as a pointer; [In, Out] makes values
        /// flow both ways, so fields the window fills are visible after the call.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, IntPtr p2, [In, Out] HeaderItemInfo p3);
        /// <summary>
        /// ListItemInfo is a class without ref, so native code receives its address; it holds no
        /// strings and is blittable, so the marshaler pins it and native writes land in the object.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ListItemInfo p3);
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref ImageInfo p3);
        /// <summary>
        /// The string goes as a pointer to a null-terminated Unicode copy; anything the window
        /// writes into that buffer is not copied back into the string.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, string p3);
        /// <summary>
        /// Marshals the object as its IUnknown interface pointer in wParam.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, [MarshalAs(UnmanagedType.IUnknown)] Object p2, Int32 p3);
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref MenuItemSpec p3);
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref MenuInfoEx p3);
        [DllImport(@"user32.dll", EntryPoint = @"SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr p0, Int32 p1, Int32 p2, ref ListColumnDetails p3);
        /// <summary>
        /// Frees a GDI pen, brush, font, bitmap or region and returns true on success; an object
        /// still selected into a device context must be deselected first.
        /// </summary>
        [DllImport(@"gdi32.dll", EntryPoint = @"DeleteObject")]
        public static extern Boolean DeleteObject(IntPtr p0);
        /// <summary>
        /// Rectangle's four ints receive RECT's left, top, right and bottom in order; since left
        /// and top are 0 here, a 300 by 200 client area yields X 0, Y 0, Width 300, Height 200.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"GetClientRect", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern Boolean GetClientRect(IntPtr p0, ref Rectangle p1);
        /// <summary>
        /// p1 selects the scroll bar; ScrollInfo is a class, so it goes as a pointer and the call
        /// fills it in place.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"GetScrollInfo", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern Boolean GetScrollInfo(IntPtr p0, Int32 p1, ScrollInfo p2);
        /// <summary>
        /// Returns false when the update region is empty; the Rectangle receives RECT order, so
        /// Width and Height hold right and bottom coordinates.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"GetUpdateRect", CharSet = CharSet.Auto)]
        private static extern Boolean GetUpdateRect(IntPtr p0, ref Rectangle p1, Boolean p2);
        /// <summary>
        /// Draws image p1 of image list p0 onto device context p2 at p3, p4, with style flags p5.
        /// </summary>
        [DllImport(@"comctl32.dll", EntryPoint = @"ImageList_Draw", CharSet = CharSet.Auto)]
        private static extern Boolean ImageListDraw(IntPtr p0, Int32 p1, IntPtr p2, Int32 p3, Int32 p4, Int32 p5);
        /// <summary>
        /// The API reads the leading Size field as the structure's byte size, so it must equal
        /// Marshal.SizeOf(typeof(ImageListDrawParams)) before the call.
        /// </summary>
        [DllImport(@"comctl32.dll", EntryPoint = @"ImageList_DrawIndirect", CharSet = CharSet.Auto)]
        private static extern Boolean ImageListDrawIndirect(ref ImageListDrawParams p0);
        /// <summary>
        /// Arguments are the window, the window to follow in Z order, then x, y, width, height and
        /// flag bits; flags can tell it to keep the position, size or Z order unchanged.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SetWindowPos")]
        public static extern Boolean SetWindowPos(IntPtr p0, IntPtr p1, Int32 p2, Int32 p3, Int32 p4, Int32 p5, UInt32 p6);
        /// <summary>
        /// Screen coordinates arrive in RECT order, so Width and Height hold right and bottom; the
        /// real width is Width minus X, e.g. X 100 and Width 500 give 400.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"GetWindowRect", CharSet = CharSet.Auto)]
        public static extern Boolean GetWindowRect(IntPtr p0, ref Rectangle p1);
        /// <summary>
        /// Returns the 32-bit value stored at index p1 of the window's data.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"GetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLong(IntPtr p0, Int32 p1);
        /// <summary>
        /// Only 64-bit user32 exports this entry, so a 32-bit process must call GetWindowLong
        /// instead; IntPtr.Size is 8 where this one is available.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"GetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLongPtr(IntPtr p0, Int32 p1);
        /// <summary>
        /// Stores p2 at index p1 and returns the previous value, which is 0 both on failure and
        /// when the old value was 0.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(IntPtr p0, Int32 p1, Int32 p2);
        /// <summary>
        /// SetWindowLongPtr is exported only by 64-bit user32; the new value is pointer-sized.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"SetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr(IntPtr p0, Int32 p1, IntPtr p2);
        /// <summary>
        /// p1 is the show command; the result reports whether the window was visible before, not
        /// whether the call succeeded.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"ShowWindow")]
        public static extern Boolean ShowWindow(IntPtr p0, Int32 p1);
        /// <summary>
        /// Removes the rectangle from the window's update region; RECT order applies, so Width and
        /// Height must hold right and bottom coordinates, not sizes.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"ValidateRect", CharSet = CharSet.Auto)]
        private static extern IntPtr ValidateRect(IntPtr p0, ref Rectangle p1);
        /// <summary>
        /// p1 is a COLORREF laid out as 0x00BBGGRR, so pure red is 0x000000FF (255), the form
        /// ColorTranslator.ToWin32 produces; the previous background color is returned.
        /// </summary>
        [DllImport(@"gdi32.dll", EntryPoint = @"SetBkColor", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetBkColor(IntPtr p0, Int32 p1);
        /// <summary>
        /// Takes the same 0x00BBGGRR form as SetBkColor and returns the previous text color, which
        /// can be restored after drawing.
        /// </summary>
        [DllImport(@"gdi32.dll", EntryPoint = @"SetTextColor", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetTextColor(IntPtr p0, Int32 p1);
        /// <summary>
        /// Returns the object previously selected into the device context; put it back before
        /// passing the new object to DeleteObject.
        /// </summary>
        [DllImport(@"gdi32.dll", EntryPoint = @"SelectObject", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SelectObject(IntPtr p0, IntPtr p1);
        /// <summary>
        /// The pointer-sized result carries an HRESULT, zero on success.
        /// </summary>
        [DllImport(@"uxtheme.dll", EntryPoint = @"SetWindowTheme", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetWindowTheme(IntPtr p0, string p1, string p2);
        /// <summary>
        /// p1 is the rectangle address as an integer; 0 passes null and marks the whole client area
        /// for repainting, and p2 true asks for the background to be erased.
        /// </summary>
        [DllImport(@"user32.dll", EntryPoint = @"InvalidateRect", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern Boolean InvalidateRect(IntPtr p0, Int32 p1, Boolean p2);
        /// <summary>
        /// Value-type fields are stored inline, so this structure carries a whole ToolbarInfo and a
        /// whole BoundsRect within its own bytes.
        /// </summary>
        public struct TreeItemInfo
        {
            public ToolbarInfo Bounds;
            public Int32 Flags;
            public Int32 Mask;
            public Int32 Left;
            public Int32 Top;
            public Int32 Width;
            public Int32 Height;
            public Int32 State;
            public Int32 Style;
            public Int32 ExStyle;
            public BoundsRect Margin;
            public UInt32 Color;
        }
        public struct ImageListDrawParams
        {
            public Int32 Size;
            public IntPtr Hdc;
            public Int32 Index;
            public IntPtr Mask;
            public Int32 X;
            public Int32 Y;
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
            public UInt32 Foreground;
            public UInt32 Background;
            public UInt32 Style;
            public UInt32 Frame;
            public UInt32 State;
            public UInt32 Extra;
            public UInt32 Reserved;
        }
        public struct LayoutInfo
        {
            public PositionInfo Origin;
            public Int32 Width;
            public Int32 Height;
            public IntPtr Handle;
        }
        /// <summary>
        /// The two IntPtr fields make the size pointer-dependent: 12 bytes in a 32-bit process and
        /// 24 in a 64-bit one (8 + 8 + 4, padded to 8). Every structure embedding it grows the same
        /// way.
        /// </summary>
        public struct PositionInfo
        {
            public IntPtr X;
            public IntPtr Y;
            public Int32 Flags;
        }
        [StructLayout(LayoutKind.Sequential)]
        public class HeaderItemInfo
        {
            public Int32 Mask;
            public Int32 Format;
            public Int32 Width;
            public Int32 Reserved;
        }
        /// <summary>
        /// Width is Right minus Left, so Left 10 and Right 110 give 100.
        /// </summary>
        public struct BoundsRect
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }
        /// <summary>
        /// A class, so it travels by address wherever it is passed to native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class HandlePair
        {
            public IntPtr First;
            public IntPtr Second;
        }
        /// <summary>
        /// CharSet.Auto with LPTStr sends Text as a pointer to a Unicode string on NT-family
        /// Windows; the characters live outside the structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct MenuItemInfo
        {
            public Int32 Mask;
            public Int32 Type;
            public Int32 State;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Text;
            public Int32 Id;
            public Int32 Checked;
            public Int32 Disabled;
            public Int32 Submenu;
        }
        /// <summary>
        /// With no StructLayout attribute, CharSet defaults to Ansi, so Text, lacking MarshalAs,
        /// goes as a pointer to an ANSI string.
        /// </summary>
        public struct ToolTipInfo
        {
            public PositionInfo Origin;
            public Int32 Flags;
            public String Text;
            public Int32 Id;
            public Int32 Left;
            public Int32 Top;
            public IntPtr Hwnd;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class ListItemInfo
        {
            public Int32 Mask;
            public Int32 Flags;
            public IntPtr Item;
            public IntPtr SubItem;
            public BoundsRect Bounds;
            public IntPtr Text;
            public IntPtr Image;
            public IntPtr Param;
        }
        /// <summary>
        /// Item embeds a NotifyIconData by value, string pointer included, so this structure is not
        /// blittable and is copied during marshaling.
        /// </summary>
        public struct ItemHitInfo
        {
            public PositionInfo Point;
            public Int32 Flags;
            public NotifyIconData Item;
        }
        /// <summary>
        /// Each LPTStr field is a separate native string that the marshaler allocates and frees
        /// around the call; LPTStr follows the platform and yields Unicode on NT-family Windows.
        /// </summary>
        public struct MenuInfoEx
        {
            public UInt32 Size;
            public UInt32 Type;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Text;
            public UInt32 Mask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Label;
            public Int32 Id;
            public Int32 Checked;
            public UInt32 Flags;
            public UInt32 Style;
            public UInt32 Extra;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Name;
            public UInt32 Data;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Caption;
            public UInt32 CaptionSize;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Hint;
            public UInt32 Min;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Description;
            public UInt32 Offset;
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Tooltip;
            public UInt32 Reserved;
        }
        /// <summary>
        /// Both strings are stored inline as fixed UTF-16 buffers, giving 4280 bytes: 16 for the
        /// four integers, 96 for FileName's 48 characters and 4168 for Description's 2084.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShellFileInfo
        {
            public UInt32 Size;
            public Int32 Attributes;
            public UInt32 CreationTime;
            public UInt32 AccessTime;
            /// <summary>
            /// ByValTStr holds at most 47 characters plus the terminator; longer strings are cut
            /// off on the way to native code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
            public String FileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2084)]
            public String Description;
        }
        public struct ScrollInfoEx
        {
            public PositionInfo Origin;
            public Int32 Min;
            public Int32 Max;
        }
        /// <summary>
        /// Text and Name are pointers to separately allocated native strings, not inline buffers.
        /// </summary>
        public struct MenuItemSpec
        {
            public UInt32 Size;
            public UInt32 Type;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Text;
            public Int32 Image;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Name;
            public Int32 Id;
            public Int32 Checked;
            public UInt32 Flags;
            public UInt32 Mask;
            public UInt32 Extra;
        }
        /// <summary>
        /// AlternateName is an inline buffer of 80 characters, 160 bytes under Unicode, while
        /// FileName is only a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct FindDataInfo
        {
            public PositionInfo Origin;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String FileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public String AlternateName;
            public IntPtr Handle;
            public Int32 Attributes;
            public IntPtr Reserved;
        }
        /// <summary>
        /// Seven Int32 fields make 28 bytes; Size must be set to 28 and Mask to the wanted fields
        /// before GetScrollInfo, which fills in the rest.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class ScrollInfo
        {
            public Int32 Size;
            public Int32 Mask;
            public Int32 Min;
            public Int32 Max;
            public Int32 Page;
            public Int32 Pos;
            public Int32 TrackPos;
        }
        public struct ListViewHitInfo
        {
            public PositionInfo Point;
            public Int32 Flags;
            public UInt32 Item;
            public UInt32 SubItem;
        }
        /// <summary>
        /// Embeds the whole 4280-byte ShellFileInfo by value, so copies of this structure are
        /// several kilobytes.
        /// </summary>
        public struct TreeNodeEntry
        {
            public PositionInfo Origin;
            public ShellFileInfo FileData;
            public Int32 Flags;
            public Int32 Reserved;
        }
        /// <summary>
        /// Passed by ref through its SendMessage overload, so the window can fill these six
        /// integers in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ComboBoxInfo
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
            public Int32 Width;
            public Int32 Height;
        }
        public struct WindowClassInfo
        {
            public Int32 Size;
            public Int32 Style;
            public IntPtr Background;
            public IntPtr Cursor;
            public Int32 ClassExtra;
            public Int32 WindowExtra;
            public IntPtr Instance;
            public Int32 Icon;
            public Int32 MenuName;
            public Int32 ClassName;
            public IntPtr SmallIcon;
        }
        public struct ScrollableRegion
        {
            public IntPtr Handle;
            public IntPtr Region;
            public Int32 Left;
            public Int32 Top;
            public Int32 Width;
            public Int32 Height;
            public Int32 Flags;
        }
        /// <summary>
        /// Path becomes a pointer to a Unicode string on NT-family Windows, and Handle is
        /// pointer-sized, so the layout differs between 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ImageInfo
        {
            public Int32 Size;
            public IntPtr Handle;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Path;
            public Int32 Index;
            public Int32 Type;
            public Int32 Flags;
        }
        public struct SizeInfo
        {
            public Int32 Width;
            public Int32 Height;
        }
        public struct ListColumnDetails
        {
            public UInt32 Mask;
            public UInt32 Format;
            public UInt32 Size;
            public UInt32 Min;
            public UInt32 Max;
            public UInt32 Flags;
            public Int32 Left;
            public Int32 Top;
            public Int32 Width;
            public Int32 Height;
            public Int32 Order;
            public Int32 Count;
        }
        /// <summary>
        /// Tip has no MarshalAs, so it follows CharSet.Auto and goes as a pointer to a Unicode
        /// string on NT-family Windows, not as an inline buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NotifyIconData
        {
            public Int32 Size;
            public String Tip;
            public IntPtr Icon;
            public Int32 Callback;
            public Int32 Id;
            public Int32 Flags;
        }
        /// <summary>
        /// Mixes IntPtr and Int32 fields, so padding and total size differ between 32-bit and
        /// 64-bit processes.
        /// </summary>
        public struct ToolbarInfo
        {
            public PositionInfo Origin;
            public Int32 Style;
            public IntPtr Handle;
            public BoundsRect Bounds;
            public IntPtr Parent;
            public Int32 Count;
            public IntPtr Data;
        }
        public struct StatusBarInfo
        {
            public PositionInfo Origin;
            public Int32 Style;
            public Int32 Left;
            public Int32 Top;
            public Int32 Width;
            public Int32 Height;
            public IntPtr Parent;
        }
        public struct PointInt
        {
            public Int32 X;
            public Int32 Y;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ListViewItemInfo
        {
            public Int32 Header;
            public Int32 Mask;
            public Int32 Item;
            public Int32 SubItem;
            public Int32 State;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String Text;
            public Int32 TextMax;
            public Int32 Image;
            public IntPtr Param;
            public Int32 Indent;
            public Int32 GroupId;
            public Int32 Columns;
            /// <summary>
            /// A raw pointer: any array it refers to must stay allocated and unmoved for the whole
            /// call.
            /// </summary>
            public IntPtr ColumnOrder;
        }
    }
}
