namespace RaldaZa.QD2013 {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class QdShareResource {
        
        /// <summary>
        /// Shared by every lookup in this class. It stays null until ResourceManager is first read,
        /// and is then built once and reused, so no embedded resource is touched before the first
        /// icon is requested.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default. A null culture passed to GetObject makes ResourceManager use the
        /// calling thread's CurrentUICulture, so icons follow the thread's UI culture until Culture
        /// is set. Because the field is static, a value set here applies to every thread and every
        /// later lookup in this class.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		/// Every member is static, so no instance is needed. Being internal, the constructor lets
		/// code outside this assembly use the properties but never create the type.
		/// </summary>
		internal QdShareResource() {
		}

		/// <summary>
		///   返回此类使用的缓存的 ResourceManager 实例。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
		    // This getter is the single entry point through which every icon property below
		    // reaches the embedded resources.
		    [global::System.Runtime.CompilerServices.MethodImpl(
			    global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    get {
				// Lazy creation happens on the first read. Every later read returns the instance
				// stored in resourceMan, so the resource table is opened once rather than once per
				// icon.
				if ((resourceMan == null)) {
				    // The base name must equal the manifest name of the embedded .resources file
				    // in this assembly. Here it is the full name of this class. If the .resx is moved,
				    // renamed or put under another default namespace, this string must change with
				    // it. Otherwise no neutral resources are found, and GetObject throws
				    // MissingManifestResourceException on the first icon request instead of
				    // returning an image.
				    global::System.Resources.ResourceManager temp =
					    new global::System.Resources.ResourceManager(
						    typeof(QdShareResource).FullName, typeof(QdShareResource).Assembly);
					// The new manager is stored only after its constructor has finished, so the
					// field never holds a half-built object.
					resourceMan = temp;
				}
				// After the first call this is always the same instance. Code that reads
				// ResourceManager directly shares its cache and culture fallback with the icon
				// properties.
				return resourceMan;
			}
		}
		
		/// <summary>
		///   使用此强类型资源类，为所有资源查找
		///   重写当前线程的 CurrentUICulture 属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			// The getter reports only what was last assigned. It returns null when no culture was
			// set, even though lookups then use CurrentUICulture.
			[global::System.Runtime.CompilerServices.MethodImpl(
				global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Null here means "no override", not "invariant culture". Lookups fall back to the
				// thread's CurrentUICulture.
				return resourceCulture;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(
				global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// This changes which culture all later GetObject calls in this class ask for.
				// Bitmaps already handed out are not affected, so controls keep their old images
				// until the properties are read again. Assigning null restores the default of
				// following CurrentUICulture. ResourceManager falls back from the specific culture
				// to its parent and then to the neutral resources. For example, with Culture =
				// fr-FR it tries an fr-FR satellite, then fr, then the images embedded in this
				// assembly.
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap About {
			// Only this getter carries NoInlining. The other icon getters do not, and their
			// behaviour is otherwise the same.
			[global::System.Runtime.CompilerServices.MethodImpl(
				global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// The key string must match the resource name exactly. Lookups are case-sensitive
				// because ResourceManager.IgnoreCase is left at false. If neither the requested
				// culture nor the neutral resources contain the key, GetObject returns null and
				// this property returns null rather than throwing.
				object obj = ResourceManager.GetObject("About", resourceCulture);
				// A null result casts to null without error. An entry under this name that is not
				// a Bitmap, such as an Icon or a string, makes this cast throw
				// InvalidCastException at the caller.
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_16x16 {
			get {
				// Properties with a size-style suffix, such as this one and Add_32x32, are
				// separate resource entries. Each name is looked up on its own, with no shared
				// source image.
				object obj = ResourceManager.GetObject("Add_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_32x32 {
			get {
				object obj = ResourceManager.GetObject("Add_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_Database {
			get {
				object obj = ResourceManager.GetObject("Add_Database", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_File {
			get {
				object obj = ResourceManager.GetObject("Add_File", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_File_32 {
			get {
				object obj = ResourceManager.GetObject("Add_File_32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_Folder {
			get {
				object obj = ResourceManager.GetObject("Add_Folder", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_Folder_2 {
			get {
				object obj = ResourceManager.GetObject("Add_Folder_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_Folder_32 {
			get {
				object obj = ResourceManager.GetObject("Add_Folder_32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Add_Subnode {
			get {
				object obj = ResourceManager.GetObject("Add_Subnode", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap AddChildt_16 {
			get {
				object obj = ResourceManager.GetObject("AddChildt_16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Alphabetical_Sorting {
			get {
				object obj = ResourceManager.GetObject("Alphabetical_Sorting", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Ask_Question {
			get {
				object obj = ResourceManager.GetObject("Ask_Question", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Available_Updates {
			get {
				object obj = ResourceManager.GetObject("Available_Updates", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Back {
			get {
				object obj = ResourceManager.GetObject("Back", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Back_Arrow {
			get {
				object obj = ResourceManager.GetObject("Back_Arrow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Below {
			get {
				object obj = ResourceManager.GetObject("Below", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Binoculars {
			get {
				object obj = ResourceManager.GetObject("Binoculars", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Business {
			get {
				object obj = ResourceManager.GetObject("Business", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Buy {
			get {
				object obj = ResourceManager.GetObject("Buy", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Buy_2 {
			get {
				object obj = ResourceManager.GetObject("Buy_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Calculator {
			get {
				object obj = ResourceManager.GetObject("Calculator", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Calculator_2 {
			get {
				object obj = ResourceManager.GetObject("Calculator_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Cancel {
			get {
				object obj = ResourceManager.GetObject("Cancel", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Cancel_2 {
			get {
				object obj = ResourceManager.GetObject("Cancel_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Chat {
			get {
				object obj = ResourceManager.GetObject("Chat", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Check_Book {
			get {
				object obj = ResourceManager.GetObject("Check_Book", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Check_File {
			get {
				// Check_File, Check_File_2 and Check_File_3 are three independent keys. Renaming
				// one entry in the .resx means renaming only the matching property and string
				// here.
				object obj = ResourceManager.GetObject("Check_File", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Check_File_2 {
			get {
				object obj = ResourceManager.GetObject("Check_File_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Check_File_3 {
			get {
				object obj = ResourceManager.GetObject("Check_File_3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Checked_Checkbox {
			get {
				object obj = ResourceManager.GetObject("Checked_Checkbox", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Circled_Right {
			get {
				object obj = ResourceManager.GetObject("Circled_Right", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Close_All_Tabs {
			get {
				object obj = ResourceManager.GetObject("Close_All_Tabs", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Close_Pane {
			get {
				object obj = ResourceManager.GetObject("Close_Pane", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Close_Window {
			get {
				object obj = ResourceManager.GetObject("Close_Window", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Comments {
			get {
				object obj = ResourceManager.GetObject("Comments", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Copy {
			get {
				object obj = ResourceManager.GetObject("Copy", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Copy_16x16 {
			get {
				object obj = ResourceManager.GetObject("Copy_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Copy_2 {
			get {
				object obj = ResourceManager.GetObject("Copy_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Copy_32x32 {
			get {
				object obj = ResourceManager.GetObject("Copy_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Cut {
			get {
				object obj = ResourceManager.GetObject("Cut", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Cut_16x16 {
			get {
				object obj = ResourceManager.GetObject("Cut_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Cut_2 {
			get {
				object obj = ResourceManager.GetObject("Cut_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Cut_32x32 {
			get {
				object obj = ResourceManager.GetObject("Cut_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Data_Recovery {
			get {
				object obj = ResourceManager.GetObject("Data_Recovery", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Delete {
			get {
				object obj = ResourceManager.GetObject("Delete", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Delete_16x16 {
			get {
				object obj = ResourceManager.GetObject("Delete_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Delete_32x32 {
			get {
				object obj = ResourceManager.GetObject("Delete_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Delete_Folder {
			get {
				object obj = ResourceManager.GetObject("Delete_Folder", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Disclaimer {
			get {
				object obj = ResourceManager.GetObject("Disclaimer", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Divide {
			get {
				object obj = ResourceManager.GetObject("Divide", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Documents {
			get {
				object obj = ResourceManager.GetObject("Documents", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Dossier {
			get {
				object obj = ResourceManager.GetObject("Dossier", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Double_Down {
			get {
				object obj = ResourceManager.GetObject("Double_Down", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Double_Down_2 {
			get {
				object obj = ResourceManager.GetObject("Double_Down_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Down {
			get {
				object obj = ResourceManager.GetObject("Down", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Down_2 {
			get {
				object obj = ResourceManager.GetObject("Down_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Downloading_Updates {
			get {
				object obj = ResourceManager.GetObject("Downloading_Updates", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Edit {
			get {
				object obj = ResourceManager.GetObject("Edit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Edit_2 {
			get {
				object obj = ResourceManager.GetObject("Edit_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Edit_File {
			get {
				object obj = ResourceManager.GetObject("Edit_File", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Edit_Property {
			get {
				object obj = ResourceManager.GetObject("Edit_Property", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Edit_Property_2 {
			get {
				object obj = ResourceManager.GetObject("Edit_Property_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap End {
			get {
				object obj = ResourceManager.GetObject("End", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Enter {
			get {
				object obj = ResourceManager.GetObject("Enter", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Erase {
			get {
				object obj = ResourceManager.GetObject("Erase", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Exit {
			get {
				object obj = ResourceManager.GetObject("Exit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Exit_2 {
			get {
				object obj = ResourceManager.GetObject("Exit_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Exit_Sign {
			get {
				object obj = ResourceManager.GetObject("Exit_Sign", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Expand {
			get {
				object obj = ResourceManager.GetObject("Expand", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Export {
			get {
				object obj = ResourceManager.GetObject("Export", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Export_16x16 {
			get {
				object obj = ResourceManager.GetObject("Export_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap export_32 {
			get {
				// The key is lowercase "export_32", distinct from "Export_32x32" and "Export".
				// With case-sensitive lookup, the .resx entry must keep this exact casing or the
				// property returns null.
				object obj = ResourceManager.GetObject("export_32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Export_32x32 {
			get {
				// This key differs from "export_32" in both case and suffix. Each of the two
				// properties resolves only its own entry.
				object obj = ResourceManager.GetObject("Export_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Export_CSV {
			get {
				object obj = ResourceManager.GetObject("Export_CSV", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Export_Pdf {
			get {
				object obj = ResourceManager.GetObject("Export_Pdf", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Eye {
			get {
				object obj = ResourceManager.GetObject("Eye", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Find_and_Replace {
			get {
				object obj = ResourceManager.GetObject("Find_and_Replace", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap First_16x16 {
			get {
				object obj = ResourceManager.GetObject("First_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Folder {
			get {
				object obj = ResourceManager.GetObject("Folder", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Folder_Tree {
			get {
				object obj = ResourceManager.GetObject("Folder_Tree", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Folder_Tree_2 {
			get {
				object obj = ResourceManager.GetObject("Folder_Tree_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Forward_Arrow {
			get {
				object obj = ResourceManager.GetObject("Forward_Arrow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Forward_Button {
			get {
				object obj = ResourceManager.GetObject("Forward_Button", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Futures {
			get {
				object obj = ResourceManager.GetObject("Futures", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Futures_2 {
			get {
				object obj = ResourceManager.GetObject("Futures_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Geography {
			get {
				object obj = ResourceManager.GetObject("Geography", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Grid_3 {
			get {
				object obj = ResourceManager.GetObject("Grid_3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Hand_With_Pen {
			get {
				object obj = ResourceManager.GetObject("Hand_With_Pen", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap High_Priority {
			get {
				object obj = ResourceManager.GetObject("High_Priority", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap High_Priority_2 {
			get {
				object obj = ResourceManager.GetObject("High_Priority_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Historical {
			get {
				object obj = ResourceManager.GetObject("Historical", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Home {
			get {
				object obj = ResourceManager.GetObject("Home", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Home_2 {
			get {
				object obj = ResourceManager.GetObject("Home_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Home_Automation {
			get {
				object obj = ResourceManager.GetObject("Home_Automation", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Import {
			get {
				object obj = ResourceManager.GetObject("Import", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Import_2 {
			get {
				object obj = ResourceManager.GetObject("Import_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap import_32 {
			get {
				// The key is lowercase "import_32", next to "Import" and "Import_2". As with
				// export_32, a casing change on either side makes the lookup return null.
				object obj = ResourceManager.GetObject("import_32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Import_CSV {
			get {
				object obj = ResourceManager.GetObject("Import_CSV", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Info {
			get {
				object obj = ResourceManager.GetObject("Info", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Information {
			get {
				object obj = ResourceManager.GetObject("Information", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Insert_16x16 {
			get {
				object obj = ResourceManager.GetObject("Insert_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Insert_32x32 {
			get {
				object obj = ResourceManager.GetObject("Insert_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Insert_Column_Left {
			get {
				object obj = ResourceManager.GetObject("Insert_Column_Left", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Insert_Row {
			get {
				object obj = ResourceManager.GetObject("Insert_Row", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Insert_Row_Above {
			get {
				object obj = ResourceManager.GetObject("Insert_Row_Above", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Inspection {
			get {
				object obj = ResourceManager.GetObject("Inspection", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Inspection_2 {
			get {
				object obj = ResourceManager.GetObject("Inspection_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Investment_Portfolio {
			get {
				object obj = ResourceManager.GetObject("Investment_Portfolio", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Last_16x16 {
			get {
				object obj = ResourceManager.GetObject("Last_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Left {
			get {
				object obj = ResourceManager.GetObject("Left", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Library {
			get {
				object obj = ResourceManager.GetObject("Library", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Marker {
			get {
				object obj = ResourceManager.GetObject("Marker", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Menu {
			get {
				object obj = ResourceManager.GetObject("Menu", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Menu_2 {
			get {
				object obj = ResourceManager.GetObject("Menu_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Merge {
			get {
				object obj = ResourceManager.GetObject("Merge", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Message {
			get {
				object obj = ResourceManager.GetObject("Message", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Message_Filled1 {
			get {
				// The trailing digit in "Message_Filled1" belongs to the resource name itself. The
				// lookup uses the whole string.
				object obj = ResourceManager.GetObject("Message_Filled1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Microsoft_Excel {
			get {
				object obj = ResourceManager.GetObject("Microsoft_Excel", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Microsoft_Word {
			get {
				object obj = ResourceManager.GetObject("Microsoft_Word", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Minus {
			get {
				object obj = ResourceManager.GetObject("Minus", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Minus_2 {
			get {
				object obj = ResourceManager.GetObject("Minus_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Minus_32 {
			get {
				object obj = ResourceManager.GetObject("Minus_32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Minus_32__1_ {
			get {
				// The doubled and trailing underscores are part of the key "Minus_32__1_". This
				// property and Minus_32 name two separate entries. Both the .resx name and this
				// string must change together if either is edited.
				object obj = ResourceManager.GetObject("Minus_32__1_", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Move_Node_Down {
			get {
				object obj = ResourceManager.GetObject("Move_Node_Down", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Move_Node_Up {
			get {
				object obj = ResourceManager.GetObject("Move_Node_Up", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap MoveDown_16x16 {
			get {
				object obj = ResourceManager.GetObject("MoveDown_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap MoveUp_16x16 {
			get {
				object obj = ResourceManager.GetObject("MoveUp_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Multiply_2 {
			get {
				object obj = ResourceManager.GetObject("Multiply_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap New_Copy {
			get {
				object obj = ResourceManager.GetObject("New_Copy", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap New_Document {
			get {
				object obj = ResourceManager.GetObject("New_Document", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap New_Document_2 {
			get {
				object obj = ResourceManager.GetObject("New_Document_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap New_File {
			get {
				object obj = ResourceManager.GetObject("New_File", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap New_File_2 {
			get {
				object obj = ResourceManager.GetObject("New_File_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Next {
			get {
				object obj = ResourceManager.GetObject("Next", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Notification {
			get {
				object obj = ResourceManager.GetObject("Notification", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Ok {
			get {
				object obj = ResourceManager.GetObject("Ok", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Open {
			get {
				object obj = ResourceManager.GetObject("Open", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Open_2 {
			get {
				object obj = ResourceManager.GetObject("Open_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Open_3 {
			get {
				object obj = ResourceManager.GetObject("Open_3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Paste {
			get {
				object obj = ResourceManager.GetObject("Paste", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Paste_16x16 {
			get {
				object obj = ResourceManager.GetObject("Paste_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Paste_2 {
			get {
				object obj = ResourceManager.GetObject("Paste_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Paste_3 {
			get {
				object obj = ResourceManager.GetObject("Paste_3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Paste_32x32 {
			get {
				object obj = ResourceManager.GetObject("Paste_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap PDF_2 {
			get {
				object obj = ResourceManager.GetObject("PDF_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Pin {
			get {
				object obj = ResourceManager.GetObject("Pin", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Pin_3 {
			get {
				object obj = ResourceManager.GetObject("Pin_3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Pipeline {
			get {
				object obj = ResourceManager.GetObject("Pipeline", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Plugin {
			get {
				object obj = ResourceManager.GetObject("Plugin", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Plus {
			get {
				object obj = ResourceManager.GetObject("Plus", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Plus_2_Math {
			get {
				object obj = ResourceManager.GetObject("Plus_2_Math", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Previous {
			get {
				object obj = ResourceManager.GetObject("Previous", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Print {
			get {
				object obj = ResourceManager.GetObject("Print", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Print_32 {
			get {
				object obj = ResourceManager.GetObject("Print_32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Process {
			get {
				object obj = ResourceManager.GetObject("Process", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Process_2 {
			get {
				object obj = ResourceManager.GetObject("Process_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Prototype {
			get {
				object obj = ResourceManager.GetObject("Prototype", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Prototype_2 {
			get {
				object obj = ResourceManager.GetObject("Prototype_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Ratings {
			get {
				object obj = ResourceManager.GetObject("Ratings", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Rebalance_Portfolio {
			get {
				object obj = ResourceManager.GetObject("Rebalance_Portfolio", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Redo {
			get {
				object obj = ResourceManager.GetObject("Redo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Refresh {
			get {
				object obj = ResourceManager.GetObject("Refresh", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Remove_16x16 {
			get {
				object obj = ResourceManager.GetObject("Remove_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Remove_32x32 {
			get {
				object obj = ResourceManager.GetObject("Remove_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Rename {
			get {
				object obj = ResourceManager.GetObject("Rename", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Reply_All_Arrow {
			get {
				object obj = ResourceManager.GetObject("Reply_All_Arrow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Reset {
			get {
				object obj = ResourceManager.GetObject("Reset", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Reset_16x16 {
			get {
				object obj = ResourceManager.GetObject("Reset_16x16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Reset_32x32 {
			get {
				object obj = ResourceManager.GetObject("Reset_32x32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Resize {
			get {
				object obj = ResourceManager.GetObject("Resize", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Resize_Four_Directions {
			get {
				object obj = ResourceManager.GetObject("Resize_Four_Directions", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Return {
			get {
				object obj = ResourceManager.GetObject("Return", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Reuse {
			get {
				object obj = ResourceManager.GetObject("Reuse", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Right {
			get {
				object obj = ResourceManager.GetObject("Right", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Ruler {
			get {
				object obj = ResourceManager.GetObject("Ruler", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Rules {
			get {
				object obj = ResourceManager.GetObject("Rules", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Rules_2 {
			get {
				object obj = ResourceManager.GetObject("Rules_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Rules_3 {
			get {
				object obj = ResourceManager.GetObject("Rules_3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Saturation {
			get {
				object obj = ResourceManager.GetObject("Saturation", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Save {
			get {
				object obj = ResourceManager.GetObject("Save", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Save_2 {
			get {
				object obj = ResourceManager.GetObject("Save_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Save_as {
			get {
				object obj = ResourceManager.GetObject("Save_as", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Save_Close {
			get {
				object obj = ResourceManager.GetObject("Save_Close", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Save_Close_2 {
			get {
				object obj = ResourceManager.GetObject("Save_Close_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Search {
			get {
				object obj = ResourceManager.GetObject("Search", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Search_2 {
			get {
				object obj = ResourceManager.GetObject("Search_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Select_All {
			get {
				object obj = ResourceManager.GetObject("Select_All", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Settings {
			get {
				object obj = ResourceManager.GetObject("Settings", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Show_Property {
			get {
				object obj = ResourceManager.GetObject("Show_Property", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Show_Property_2 {
			get {
				object obj = ResourceManager.GetObject("Show_Property_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Sigma {
			get {
				object obj = ResourceManager.GetObject("Sigma", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Skip_to_Start {
			get {
				object obj = ResourceManager.GetObject("Skip_to_Start", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap SmallArrow {
			get {
				object obj = ResourceManager.GetObject("SmallArrow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Star_Filled {
			get {
				object obj = ResourceManager.GetObject("Star_Filled", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Star_Filled_2 {
			get {
				object obj = ResourceManager.GetObject("Star_Filled_2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Start {
			get {
				object obj = ResourceManager.GetObject("Start", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Stop {
			get {
				object obj = ResourceManager.GetObject("Stop", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Symlink_Directory {
			get {
				object obj = ResourceManager.GetObject("Symlink_Directory", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Tags {
			get {
				object obj = ResourceManager.GetObject("Tags", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Text_Box {
			get {
				object obj = ResourceManager.GetObject("Text_Box", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Timer {
			get {
				object obj = ResourceManager.GetObject("Timer", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Translation {
			get {
				object obj = ResourceManager.GetObject("Translation", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Trash {
			get {
				object obj = ResourceManager.GetObject("Trash", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap tsrCopyAll_Image {
			get {
				// The key "tsrCopyAll_Image" follows a different naming pattern from the icons
				// around it. It is still an ordinary entry and must match the .resx name exactly.
				object obj = ResourceManager.GetObject("tsrCopyAll_Image", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Undo {
			get {
				object obj = ResourceManager.GetObject("Undo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Up {
			get {
				object obj = ResourceManager.GetObject("Up", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap Upload_to_the_Cloud {
			get {
				object obj = ResourceManager.GetObject("Upload_to_the_Cloud", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap x {
			get {
				// The key is the single character "x". Lookup is case-sensitive, so an entry named
				// "X" would not satisfy it.
				object obj = ResourceManager.GetObject("x", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap 已登录 {
			get {
				// This key is made of non-ASCII characters. Both the property name and the string
				// must equal the .resx entry name character for character. The source file and the
				// .resx must keep an encoding that preserves them, or the lookup returns null.
				object obj = ResourceManager.GetObject("已登录", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap 未登录 {
			get {
				// This is another non-ASCII key. It is matched exactly like the ASCII ones, with
				// no normalisation, so a visually identical name built from different code points
				// would not be found.
				object obj = ResourceManager.GetObject("未登录", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap 用户 {
			get {
				// The property name and the key string are the same non-ASCII text. Renaming the
				// resource means changing both, since the compiler does not check the string
				// against the .resx.
				object obj = ResourceManager.GetObject("用户", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap 登录 {
			get {
				// The exact non-ASCII key must match the resource entry. A missing entry yields
				// null rather than an exception.
				object obj = ResourceManager.GetObject("登录", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类型 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		public static System.Drawing.Bitmap 精度设置 {
			get {
				// This is the last entry. As with every property here, adding or removing an image
				// means editing the .resx. Each getter is only a by-name lookup, so a property
				// left behind without its entry compiles but returns null.
				object obj = ResourceManager.GetObject("精度设置", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
    }
}
