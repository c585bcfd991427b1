namespace RaldaZa.QD2013
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    public partial class QdShareResource
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public static Bitmap About
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("About", resourceCulture);
            }
        }
        public static Bitmap Add_32x32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_32x32", resourceCulture);
            }
        }
        public static Bitmap Add_Database
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_Database", resourceCulture);
            }
        }
        public static Bitmap Add_File
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_File", resourceCulture);
            }
        }
        public static Bitmap Add_File_32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_File_32", resourceCulture);
            }
        }
        public static Bitmap Add_Folder_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_Folder_2", resourceCulture);
            }
        }
        public static Bitmap Add_Folder_32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_Folder_32", resourceCulture);
            }
        }
        public static Bitmap Add_Subnode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Add_Subnode", resourceCulture);
            }
        }
        public static Bitmap AddChildt_16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("AddChildt_16", resourceCulture);
            }
        }
        public static Bitmap Available_Updates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Available_Updates", resourceCulture);
            }
        }
        public static Bitmap Below
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Below", resourceCulture);
            }
        }
        public static Bitmap Business
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Business", resourceCulture);
            }
        }
        public static Bitmap Buy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Buy", resourceCulture);
            }
        }
        public static Bitmap Calculator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Calculator", resourceCulture);
            }
        }
        public static Bitmap Calculator_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Calculator_2", resourceCulture);
            }
        }
        public static Bitmap Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Cancel", resourceCulture);
            }
        }
        public static Bitmap Check_File_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Check_File_2", resourceCulture);
            }
        }
        public static Bitmap Check_File_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Check_File_3", resourceCulture);
            }
        }
        public static Bitmap Close_All_Tabs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Close_All_Tabs", resourceCulture);
            }
        }
        public static Bitmap Close_Window
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Close_Window", resourceCulture);
            }
        }
        public static Bitmap Comments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Comments", resourceCulture);
            }
        }
        public static Bitmap Copy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Copy", resourceCulture);
            }
        }
        public static Bitmap Copy_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Copy_16x16", resourceCulture);
            }
        }
        public static Bitmap Copy_32x32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Copy_32x32", resourceCulture);
            }
        }
        public static Bitmap Cut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Cut", resourceCulture);
            }
        }
        public static Bitmap Cut_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Cut_16x16", resourceCulture);
            }
        }
        public static Bitmap Cut_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Cut_2", resourceCulture);
            }
        }
        public static Bitmap Data_Recovery
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Data_Recovery", resourceCulture);
            }
        }
        public static Bitmap Delete_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Delete_16x16", resourceCulture);
            }
        }
        public static Bitmap Disclaimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Disclaimer", resourceCulture);
            }
        }
        public static Bitmap Down
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Down", resourceCulture);
            }
        }
        public static Bitmap Down_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Down_2", resourceCulture);
            }
        }
        public static Bitmap Edit_File
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Edit_File", resourceCulture);
            }
        }
        public static Bitmap Exit_Sign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Exit_Sign", resourceCulture);
            }
        }
        public static Bitmap Expand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Expand", resourceCulture);
            }
        }
        public static Bitmap Export
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Export", resourceCulture);
            }
        }
        public static Bitmap export_32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("export_32", resourceCulture);
            }
        }
        public static Bitmap Export_CSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Export_CSV", resourceCulture);
            }
        }
        public static Bitmap Export_Pdf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Export_Pdf", resourceCulture);
            }
        }
        public static Bitmap Find_and_Replace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Find_and_Replace", resourceCulture);
            }
        }
        public static Bitmap First_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("First_16x16", resourceCulture);
            }
        }
        public static Bitmap Folder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Folder", resourceCulture);
            }
        }
        public static Bitmap Forward_Button
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Forward_Button", resourceCulture);
            }
        }
        public static Bitmap Futures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Futures", resourceCulture);
            }
        }

        public static Bitmap Hand_With_Pen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Hand_With_Pen", resourceCulture);
            }
        }
        public static Bitmap High_Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("High_Priority", resourceCulture);
            }
        }
        public static Bitmap Home
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Home", resourceCulture);
            }
        }
        public static Bitmap Home_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Home_2", resourceCulture);
            }
        }
        public static Bitmap Home_Automation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Home_Automation", resourceCulture);
            }
        }
        public static Bitmap Import
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Import", resourceCulture);
            }
        }
        public static Bitmap Information
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Information", resourceCulture);
            }
        }
        public static Bitmap Insert_32x32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Insert_32x32", resourceCulture);
            }
        }
        public static Bitmap Insert_Row_Above
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Insert_Row_Above", resourceCulture);
            }
        }
        public static Bitmap Inspection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Inspection", resourceCulture);
            }
        }
        public static Bitmap Inspection_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Inspection_2", resourceCulture);
            }
        }
        public static Bitmap Investment_Portfolio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Investment_Portfolio", resourceCulture);
            }
        }
        public static Bitmap Library
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Library", resourceCulture);
            }
        }
        public static Bitmap Marker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Marker", resourceCulture);
            }
        }
        public static Bitmap Menu_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Menu_2", resourceCulture);
            }
        }
        public static Bitmap Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Message", resourceCulture);
            }
        }
        public static Bitmap Minus_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Minus_2", resourceCulture);
            }
        }
        public static Bitmap Minus_32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Minus_32", resourceCulture);
            }
        }
        public static Bitmap Minus_32__1_
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Minus_32(1)", resourceCulture);
            }
        }
        public static Bitmap MoveUp_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("MoveUp_16x16", resourceCulture);
            }
        }
        public static Bitmap Multiply_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Multiply_2", resourceCulture);
            }
        }
        public static Bitmap New_Document
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("New_Document", resourceCulture);
            }
        }
        public static Bitmap New_Document_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("New_Document_2", resourceCulture);
            }
        }
        public static Bitmap Notification
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Notification", resourceCulture);
            }
        }
        public static Bitmap Ok
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Ok", resourceCulture);
            }
        }
        public static Bitmap Open_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Open_3", resourceCulture);
            }
        }
        public static Bitmap Paste
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Paste", resourceCulture);
            }
        }
        public static Bitmap Paste_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Paste_16x16", resourceCulture);
            }
        }
        public static Bitmap Paste_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Paste_3", resourceCulture);
            }
        }
        public static Bitmap PDF_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("PDF_2", resourceCulture);
            }
        }
        public static Bitmap Pin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Pin", resourceCulture);
            }
        }
        public static Bitmap Plus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Plus", resourceCulture);
            }
        }
        public static Bitmap Print
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Print", resourceCulture);
            }
        }
        public static Bitmap Prototype
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Prototype", resourceCulture);
            }
        }
        public static Bitmap Rebalance_Portfolio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Rebalance_Portfolio", resourceCulture);
            }
        }
        public static Bitmap Remove_16x16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Remove_16x16", resourceCulture);
            }
        }
        public static Bitmap Remove_32x32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Remove_32x32", resourceCulture);
            }
        }
        public static Bitmap Rename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Rename", resourceCulture);
            }
        }
        public static Bitmap Reset_32x32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Reset_32x32", resourceCulture);
            }
        }
        public static Bitmap Resize_Four_Directions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Resize_Four_Directions", resourceCulture);
            }
        }
        public static Bitmap Right
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Right", resourceCulture);
            }
        }
        public static Bitmap Rules
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Rules", resourceCulture);
            }
        }
        public static Bitmap Rules_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Rules_3", resourceCulture);
            }
        }
        public static Bitmap Saturation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Saturation", resourceCulture);
            }
        }
        public static Bitmap Save_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Save_2", resourceCulture);
            }
        }
        public static Bitmap Save_as
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Save_as", resourceCulture);
            }
        }
        public static Bitmap Save_Close
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Save_Close", resourceCulture);
            }
        }
        public static Bitmap Save_Close_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Save_Close_2", resourceCulture);
            }
        }
        public static Bitmap Search
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Search", resourceCulture);
            }
        }
        public static Bitmap Search_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Search_2", resourceCulture);
            }
        }
        public static Bitmap Select_All
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Select_All", resourceCulture);
            }
        }
        public static Bitmap Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Start", resourceCulture);
            }
        }
        public static Bitmap Stop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Stop", resourceCulture);
            }
        }
        public static Bitmap Symlink_Directory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Symlink_Directory", resourceCulture);
            }
        }
        public static Bitmap Tags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Tags", resourceCulture);
            }
        }
        public static Bitmap Translation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Translation", resourceCulture);
            }
        }
        public static Bitmap tsrCopyAll_Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("tsrCopyAll_Image", resourceCulture);
            }
        }
        public static Bitmap Up
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("Up", resourceCulture);
            }
        }
        public static Bitmap 已登录
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("已登录", resourceCulture);
            }
        }
        public static Bitmap 登录
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("登录", resourceCulture);
            }
        }
        public static Bitmap 精度设置
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap)ResourceManager.GetObject("精度设置", resourceCulture);
            }
        }
    }
}
