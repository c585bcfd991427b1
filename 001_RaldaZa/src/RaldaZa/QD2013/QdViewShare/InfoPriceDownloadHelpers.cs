/*
 * Shared helpers for the info-price download screens. They hold static settings for the download
 * folder, the selected area and the last file, and search the XXJAreaDto area tree. They also
 * switch cursors, show errors, open a downloaded file with its associated program, load a scaled
 * embedded PNG and show a two-button result dialog. Static slots expose the city and price-book
 * control's project tree, area tree, year and month, so a finished download can refresh them
 * through IXxjNodesTree. All of this state lives in static fields shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// 信息价下载的公共位置：附件（下载的信息价文件）目录、选中的地区、最后下载的文件
    /// </summary>
    public static class PubClass
    {
        /// <summary>
        /// This defaults to Xlib under the application base directory, computed once when the type
        /// is first used.
        /// </summary>
        private static string _attachment = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xlib");

        /// <summary>
        /// 下载的信息价文件所在目录（信息价库 Xlib 目录）
        /// </summary>
        public static string Attachment
        {
            get { return _attachment; }
            set { _attachment = value; }
        }

        /// <summary>
        /// 选中的地区名称
        /// </summary>
        public static string SelectArea { get; set; }

        /// <summary>
        /// 最后下载完成的文件
        /// </summary>
        public static string DownFilePath { get; set; }
    }

    /// <summary>
    /// 信息价服务地区树的查找
    /// </summary>
    public static class AreaTreeHelper
    {
        /// <summary>
        /// 地区及其下所有地区（先自身，后子地区）
        /// </summary>
        public static IEnumerable<XXJAreaDto> Flatten(XXJAreaDto area)
        {
            // A null area yields an empty sequence rather than throwing.
            if (area == null)
                yield break;
            yield return area;
            // The walk is depth-first with each parent before its children, and null Children
            // counts as none.
            foreach (XXJAreaDto child in area.Children ?? new List<XXJAreaDto>())
                foreach (XXJAreaDto item in Flatten(child))
                    yield return item;
        }

        /// <summary>
        /// 第一个满足条件的地区；没有时为 null
        /// </summary>
        public static XXJAreaDto Find(IEnumerable<XXJAreaDto> areas, Func<XXJAreaDto, bool> predicate)
        {
            // For roots [A with children B and C], the search visits A, B, C and returns the first
            // match. Null areas gives null.
            return (areas ?? new List<XXJAreaDto>()).SelectMany(Flatten).FirstOrDefault(predicate);
        }

        /// <summary>
        /// 名称为 name 的地区；没有时为 null
        /// </summary>
        public static XXJAreaDto FindByName(IEnumerable<XXJAreaDto> areas, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            // The first match in walk order wins when names repeat.
            return Find(areas, a => a.Name == name);
        }

        /// <summary>
        /// 从省到编号为 id 的地区的名称（如 福建省,福州市,仓山区）；没有该地区时为空
        /// </summary>
        public static List<string> ComposeNamePath(int id)
        {
            var path = new List<string>();
            // The search stops at the first province whose subtree holds the id.
            foreach (XXJAreaDto province in XXJAreaDto.Provinces)
            {
                if (ComposeNamePath(province, id, path))
                    break;
            }
            return path;
        }

        /// <summary>
        /// Backtracking search: each name is pushed before its check and popped when nothing below
        /// matches. With provinces P1 (child C1) and P2 (child C2, whose child D has id 7), C1 and
        /// P1 are popped and [P2, C2, D] remains. A missing id leaves the list empty.
        /// </summary>
        private static bool ComposeNamePath(XXJAreaDto area, int id, List<string> path)
        {
            path.Add(area.Name);
            if (area.Id == id)
                return true;
            foreach (XXJAreaDto child in area.Children ?? new List<XXJAreaDto>())
            {
                if (ComposeNamePath(child, id, path))
                    return true;
            }
            path.RemoveAt(path.Count - 1);
            return false;
        }
    }

    /// <summary>
    /// 窗体的提示与状态
    /// </summary>
    public static class WinUtils
    {
        /// <summary>
        /// busy 为 true 时窗体显示等待光标，否则恢复
        /// </summary>
        public static void SetWindowState(Form form, bool busy)
        {
            // Null or disposed forms are ignored.
            if (form == null || form.IsDisposed)
                return;
            // UseWaitCursor covers the child controls, while Cursor covers the form itself.
            form.UseWaitCursor = busy;
            form.Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// 打开下载的文件
    /// </summary>
    public static class UISecureUtil
    {
        /// <summary>
        /// 用系统关联的程序打开存在的文件；文件不存在或打不开时提示
        /// </summary>
        public static void SafeOpenFile(IWin32Window owner, string path)
        {
            // A null, empty or missing path shows a message with the path and launches nothing.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                MessageBox.Show(owner, "文件不存在：" + path, "提示");
                return;
            }
            try
            {
                // Shell execution opens the file with its associated program. Failures, such as no
                // association, are caught and shown.
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, "无法打开文件：" + ex.Message, "提示");
            }
        }
    }

    /// <summary>
    /// 程序集中的 png 图片
    /// </summary>
    public static class PngHelper
    {
        /// <summary>
        /// 名为 resourceName 的嵌入 png，缩放到 size；没有该资源时为同样大小的空白图
        /// </summary>
        public static Bitmap LoadFromOriginalPng(string resourceName, Size size)
        {
            // resourceName must be the full manifest resource name, or the blank image is
            // returned.
            using (Stream stream = typeof(PngHelper).Assembly.GetManifestResourceStream(resourceName))
            {
                // The bitmap is created before the resource is checked, so a missing resource
                // still returns a transparent image of the requested size. The caller owns it and
                // must dispose it.
                var bitmap = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                if (stream == null)
                    return bitmap;
                using (Image image = Image.FromStream(stream))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The image is stretched to fill the size, without keeping its aspect ratio.
                    g.DrawImage(image, new Rectangle(Point.Empty, size));
                }
                return bitmap;
            }
        }
    }

    /// <summary>
    /// 下载结果的询问框：提示文字与确定、取消两个按钮
    /// </summary>
    public class XxjResultDialog : Form
    {
        private Label lblMessage;
        private Button btnOK;
        private Button btnCancel;

        public XxjResultDialog(string message, string okText, string cancelText)
        {
            InitializeComponent();
            lblMessage.Text = message;
            btnOK.Text = okText;
            btnCancel.Text = cancelText;
        }

        /// <summary>
        /// Both buttons carry a DialogResult, so ShowDialog returns OK or Cancel without click
        /// handlers. Enter and Esc map to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(16, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(288, 40);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(136, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 26);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(224, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 104);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XxjResultDialog";
            this.ShowInTaskbar = false;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
    }
}

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// 城市与价格本选择控件中信息价下载后需要刷新的部分：其工程树（打开时登记）与当前的地区树、年、月
    /// </summary>
    public static class UcQDSelectCityCodeAndPriceBook
    {
        /// <summary>
        /// 显示信息价节点的工程树；没有打开时为 null
        /// </summary>
        public static IXxjNodesTree _ProjectTree;

        /// <summary>
        /// Passed unchanged as the areaTree argument of RefreshXxjNodesByBeginTime.
        /// </summary>
        public static object _AreaTree;

        /// <summary>
        /// Text of the year choice, passed as the year argument.
        /// </summary>
        public static string cb_Year_Text;

        public static string cb_Month_Text;
    }

    /// <summary>
    /// 按地区与起始年月刷新信息价节点的树
    /// </summary>
    public interface IXxjNodesTree
    {
        /// <summary>
        /// Receives the untyped area tree and the text year and month held by
        /// UcQDSelectCityCodeAndPriceBook.
        /// </summary>
        void RefreshXxjNodesByBeginTime(object areaTree, string year, string month);
    }
}
