using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
namespace CalcEngine
{
  public partial class CalcEngine
  {
    #region ** fields

    string _text;
    int _index;
    string _errorMsg;
    Token _t;
    Dictionary<object, Token> _tkTbl;
    bool _lookAheadToken;
    Lookup.ExpressionRegistry _expCache;
    /// <summary>
    /// Until a culture is assigned, '.' is the decimal separator, ',' is the list separator and no
    /// group separator is set.
    /// </summary>
    CultureInfo _ci = null;
    char _chListSep = ',';
    char _chGroupSep = '\0';
    Func<string, object> _fnResolveName;
    #endregion

    #region ** object model


    /// <summary>
    /// Gets or sets an object to be used as a context for expression evaluation.
    /// </summary>
    public virtual object DataContext
    {
      get { return _dataContext; }
      set { _dataContext = value; }
  }

    /// <summary>
    /// Gets or sets the culture info to use during expression evaluation.
    /// </summary>
    /// <remarks>
    /// The <see cref="CalcEngine"/> class uses the culture settings to identify the list and decimal separators
    /// used to parse function calls and numbers respectively.
    /// </remarks>
    public CultureInfo CultureInfo
    {
      get { return _ci; }
      set
      {
        _ci = value;
        // Setting null only stores null. The separators keep whatever the previous culture gave
        // them.
        if (value != null)
        {
          if (value.NumberFormat != null)
          {
            // Only the first character of each separator is kept. An empty separator string makes
            // the [0] index throw IndexOutOfRangeException.
            _chGroupSep = value.NumberFormat.NumberGroupSeparator[0];
            _chDecimal = value.NumberFormat.NumberDecimalSeparator[0];
          }
          if (value.TextInfo != null)
          {
            // Under de-DE this gives ';', while the decimal separator is ',' and the group
            // separator is '.'. No clash remains there.
            _chListSep = value.TextInfo.ListSeparator[0];
          }
          // This check runs after both separators are read, so the new list separator is compared
          // with the new group separator. If they match, the group separator is cleared, so the
          // list separator keeps one meaning. Under en-US both are ',', so _chGroupSep becomes
          // '\0' and ',' is left for the list separator.
          if (_chListSep == _chGroupSep)
          {
            _chGroupSep = '\0';
          }
        }
      }
    }

    #endregion

    #region Person Class
    public partial class Person
    {
      string _name;
      DateTime _birthDate;
      List<CalcEngine.Person> _children;
      Dictionary<string, CalcEngine.Person> _relatives;

      public bool Male { get; set; }
      public int Age { get; }
    }
    #endregion
  }
}
namespace Functions
{
  class FunctionCall
  {
    PropertyInfo _getter;
    PropertyInfo _setter;
    List<CalcEngine.Expression> _parameters;

    public string Name { get; set; }
  }
}
namespace Grid
{
 class ColumnDescriptor
    {
    string _caption;
    string _format;
    DataGridViewContentAlignment _alignment;
    DataGridViewColumnSortMode _sortMode;
    int _width;
    bool _visible;
    bool _readOnly;
    bool _frozen;
    string _toolTipText;
    string _remark;
    bool _required;

    public string DataPropertyName { get; set; }
    public string CustomizationCaption { get; set; }
    public int Precision { get; set; }
    }
}
namespace Lookup
{
  class ExpressionRegistry
  {
    /// <summary>
    /// Values are weak references, so a cached expression can be collected while its key stays in
    /// the dictionary.
    /// </summary>
    Dictionary<string, WeakReference> _expCache = new Dictionary<string, WeakReference>();
    object _owner;
    int _addCount;

    public ExpressionRegistry(CalcEngine.CalcEngine owner)
    {
      _owner = owner;
    }

    #region ** object model
    /// <summary>
    /// Gets the parsed expression for a text, parsing it when it is not cached or was collected.
    /// </summary>
    public CalcEngine.Expression this[string text]
    {
      get
      {
        WeakReference wr;
        var x = _expCache.TryGetValue(text, out wr) ? wr.Target as CalcEngine.Expression : null;
        if (x == null)
        {
          // now and then, drop the keys whose expressions were collected
          if (++_addCount > 100)
          {
            var dead = new List<string>();
            foreach (var entry in _expCache)
            {
              if (!entry.Value.IsAlive)
              {
                dead.Add(entry.Key);
              }
            }
            dead.ForEach(k => _expCache.Remove(k));
            _addCount = 0;
          }
          x = ((CalcEngine.CalcEngine)_owner).Parse(text);
          _expCache[text] = new WeakReference(x);
        }
        return x;
      }
    }
    #endregion
  }
}
namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 程序集缓存
    /// </summary>
    public abstract class AssemblyCaches
    {
        #region 属性

        static Dictionary<string, Assembly> cacheAssemblys = new Dictionary<string, Assembly>();

        /// <summary>
        /// 程序集缓存
        /// </summary>
        public static Dictionary<string, Assembly> CacheAssemblys { get { return AssemblyCaches.cacheAssemblys; } set { AssemblyCaches.cacheAssemblys = value; } }
        #endregion
    }

public partial class FlexibleMessageBox
{
  public static double MAX_WIDTH_FACTOR = 0.8;
  public static double MAX_HEIGHT_FACTOR = 0.8;
  /// <summary>
  /// This one Font instance is shared by every message box, so disposing it affects all later ones.
  /// </summary>
  public static Font FONT = new Font(FontFamily.GenericSansSerif, 16F);
  private partial class MessageBoxForm : Form
  {
    #region Members
    object _caption;
    object _message;
    object _icon1;
    object _panel1;
    object _panelBottom;
    object _button1;
    object _button2;
    object _button3;
    static readonly object _sharedKey1;
    static readonly object _sharedKey2;
    static readonly object _sharedKey3;
    static readonly object _sharedKey4;
    static readonly object _sharedKey5;
    static readonly object _sharedKey6;
    static readonly object _sharedKey7;
    MessageBoxDefaultButton _defButton;
    int _timeout;
    FlexibleMessageBoxResults _timeoutResult;
    string _captionText;
    #endregion

    #region Public properties
    /// <summary>
    /// Gets or sets the text of the MessageBox.
    /// </summary>
    public string MessageText { get; set; }
    #endregion
  }
}
}
namespace RaldaZa.Framework.Common.Threading
{
    /// <summary>
    /// 概括的池线程工作队列。
    /// </summary>
    public partial class ThreadPool
    {
        /// <summary>
        /// This is created once, on first use of the type, with the processor count taken at that
        /// moment.
        /// </summary>
        static ThreadPool global = new ThreadPool(System.Environment.ProcessorCount);
        /// <summary>
        /// 表示全局共享池。
        /// </summary>
        public static ThreadPool Global { get { return ThreadPool.global; } }
        private System.Collections.ArrayList threads;

        /// <summary>
        /// Makes a pool with room for the given number of worker threads.
        /// </summary>
        public ThreadPool(int threadCount)
        {
            threads = new System.Collections.ArrayList(threadCount);
        }
        private bool stopping;
        private WaitableCounter queuedWork;

        private sealed class WorkItem
        {
            private object callback;
            private object state;
            private object context;
            private object completion;
        }
    }
}
namespace RaldaZa.Framework.Common.Threading
{
    /// <summary>
    /// 提供一个可等待的与传统信号对象兼容的信号量。
    /// </summary>
    public partial class WaitableCounter
    {
        RaldaZa.Framework.Common.SystemLayer.WaitHandleArray minarray;
        RaldaZa.Framework.Common.SystemLayer.WaitHandleArray maxarray;
        object underflowGate;
        /// <summary>
        /// 最小信号量
        /// </summary>
        public static int MinimumCount { get; }
        /// <summary>
        /// 最大信号量
        /// </summary>
        public static int MaximumCount { get; }

        private sealed partial class CounterScope : IDisposable
        {
            private object counter;
            private int count;

            /// <summary>
            /// Ends the scope: it no longer holds its count on the counter.
            /// </summary>
            public void Dispose()
            {
                counter = null;
                count = 0;
            }
        }
    }
}
namespace RaldaZa.Framework.Common.SystemLayer
{
    #region 章节1

    /// <summary>
    /// 包含一个综合的关于系统时间的信息
    /// </summary>
    public sealed class Timing
    {
        ulong platformBirthTime;
        private double multiplier;
        private ulong hardwareBirthTime;
        /// <summary>
        /// 最后测量生成的时间。
        /// </summary>
        public ulong BirthTick { get; }
    }
    #endregion
    #region 操作系统层2

    /// <summary>
    ///  操作系统的抽象层。
    /// </summary>
    public abstract class OS
    {
        /// <summary>
        /// 是否为Windows 10 以上操作系统。
        /// </summary>
        public static bool IsWindows10OrLater { get; }
        /// <summary>
        /// 是否为Windows7，包括 Server。
        /// </summary>
        public static bool IsWindows7 { get; }
        /// <summary>
        /// 应用程序所在目录（末尾不带分隔符）。
        /// </summary>
        public static string AppDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }
        /// <summary>
        /// 是否为 64 位操作系统。
        /// </summary>
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
        /// <summary>
        /// 把一行诊断信息写入日志（跟踪输出）。
        /// </summary>
        public static void Print(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
    #endregion
}
