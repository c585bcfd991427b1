using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.Framework.Core.Common;
using DevExpress.XtraBars.Alerter;
using WeifenLuo.WinFormsUI.Docking;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Builds the main window's controls. The menu, toolbar and status items are the fields declared in
    /// AppWorkspace.cs; each is created from its field type, and the table below gives its place and text.
    /// </summary>
    public partial class AppWorkspace
    {
        /// <summary>
        /// One item per line: "parent item=text|command". The parent is msrMain, tsrMain, ssrMain or a menu item;
        /// a separator has no text. Every top-level menu item and toolbar button carries its name as its
        /// Tag, the command InitUI binds through the object factory; a drop-down item carries the command
        /// named after its text, and a click on it raises SysConfig's ActionClick, which runs it.
        /// </summary>
        private const string ItemTable = @"
msrMain miFile=文件(&F)
miFile miNewProject=新建工程(&N)|新建工程
miFile miOpenProjectFile=打开工程(&O)|打开工程
miFile miReadOnly=只读打开
miFile toolStripSeparator8
miFile miClose=关闭(&C)|工程.关闭
miFile miCloseAll=全部关闭|工程.关闭全部
miFile miSave=保存(&S)|工程.保存
miFile miSaveAs=另存为(&A)|工程.另存为
miFile miSaveAll=全部保存
miFile 设置工程密码=设置工程密码|工程.设置密码
miFile miSaveMB=保存为模板
miSaveMB miSaveAsSysMB=另存为系统模板|工程.存为系统模版
miSaveMB miSaveAsMyMB=另存为我的模板
miFile mmiExportTo=导出
mmiExportTo 导出福建省电子数据交换导则ToolStripMenuItem=导出福建省电子数据交换导则
导出福建省电子数据交换导则ToolStripMenuItem 投标报价ToolStripMenuItem=投标报价|工程.投标报价
导出福建省电子数据交换导则ToolStripMenuItem 预算造价评标用ToolStripMenuItem=预算造价(评标用)|工程.预算造价(评标用)
导出福建省电子数据交换导则ToolStripMenuItem 招标清单公布用ToolStripMenuItem=招标清单(公布用)|工程.招标清单(公布用)
导出福建省电子数据交换导则ToolStripMenuItem 招标清单含定额公布用ToolStripMenuItem=招标清单含定额(公布用)|工程.招标清单(含定额)(公布用)
导出福建省电子数据交换导则ToolStripMenuItem 招标控制价公布用ToolStripMenuItem=招标控制价(公布用)|工程.招标控制价(公布用)
mmiExportTo 导出导则ToolStripMenuItem=导出导则
导出导则ToolStripMenuItem 招标模式ToolStripMenuItem=招标模式|工程.导出导则
导出导则ToolStripMenuItem 投标模式ToolStripMenuItem=投标模式|工程.导出导则
mmiExportTo 导出业绩备案导则ToolStripMenuItem=导出业绩备案导则|工程.导出业绩备案导则
mmiExportTo tsmIExportChangeJsMs=导出为清单计价
mmiExportTo 导出为定额计价ToolStripMenuItem=导出为定额计价|工程.导出为定额计价
mmiExportTo 导出建设工程造价数据ToolStripMenuItem=导出建设工程造价数据|工程.导出建设工程造价数据
mmiExportTo 工程导出水务抢修价格包ToolStripMenuItem=工程导出水务抢修价格包|工程.导出水务抢修价格包
miFile miMatPriceFilesManage=材料价格文件管理
miMatPriceFilesManage miPriceFilesManage=价格文件管理
miMatPriceFilesManage miGenerateMatPriceFiles=生成材料价格文件
miMatPriceFilesManage miDownLoadMatPriceFiles=下载材料价格文件
miFile toolStripMenuItem1
miFile miExitNoSave=不保存退出|不存盘退出
miFile toolStripMenuItem3
miFile miExit=退出(&X)
msrMain miSystem=系统(&S)
miSystem miBaseDatabaseEditor=基础数据库维护|系统基础数据维护
miSystem 用户补充定额维护YToolStripMenuItem=用户补充定额维护(&Y)|用户补充定额维护
miSystem 用户补充材料ToolStripMenuItem=用户补充材料|用户补充材料维护
miSystem 用户补充清单ToolStripMenuItem=用户补充清单|用户补充清单维护
miSystem 信息价库维护ToolStripMenuItem=信息价库维护|信息价库维护
miSystem 信息价升级ToolStripMenuItem=信息价升级
miSystem 下载信息价ToolStripMenuItem=下载信息价
miSystem toolStripSeparator14
miSystem mmiGcSet=工程设置|精度设置
miSystem miSystemOptions=系统选项
msrMain tsmiProject=项目(&P)
tsmiProject 项目审查ToolStripMenuItem=项目审查|工程.项目审查
tsmiProject 项目结构调整ToolStripMenuItem=项目结构调整|工程.目录结构调整
tsmiProject tsmiGcCalogView=工程目录|工程.工程结构
tsmiProject tsmiGcZjInfo=工程造价信息
tsmiProject 工程信息报告ToolStripMenuItem=工程信息报告|工程.工程信息报告
tsmiProject 工程检查与设置ToolStripMenuItem=工程检查与设置
tsmiProject 一键检查ToolStripMenuItem=一键检查|工程.一键检查
tsmiProject tsrBtnCheckProjectByQb=清标检查
tsmiProject tsmiWTFX=问题分析|工程.问题分析
tsmiProject 工程节点统计ToolStripMenuItem=工程节点统计
tsmiProject 工程批量输出报表ToolStripMenuItem=工程批量输出报表|工程.批量输出报表
tsmiProject 软硬件信息总表ToolStripMenuItem=软硬件信息总表
tsmiProject tsmiZBFX=指标分析
tsmiZBFX 指标分析ToolStripMenuItem=指标分析|工程.指标分析
tsmiZBFX 重置指标模板编码ToolStripMenuItem=重置指标模板编码|工程.重置指标模板编码
msrMain miTools=工具(&T)
miTools miSystemCalc=计算器|系统计算器
miTools miMultFuncCalc=多功能计算器|多功能计算器
miTools toolStripMenuItem8
miTools tsmiSmartComposition=智能组价
tsmiSmartComposition 一键组价ToolStripMenuItem=一键组价|工程.工程智能组价
tsmiSmartComposition 本地数据智能组价ToolStripMenuItem1=本地数据智能组价|工程.工程本地智能组价
tsmiSmartComposition 集中组价ToolStripMenuItem=集中组价|工程.集中组价
tsmiSmartComposition 自动套定额ToolStripMenuItem=自动套定额
tsmiSmartComposition 自动套材料ToolStripMenuItem=自动套材料
miTools 材料指引ToolStripMenuItem=材料指引|tsbClzy
miTools tsmiAutoAdjust=自动调价|工程.工程自动调价
miTools 费用项调整ToolStripMenuItem=费用项调整|工具.费用项调整
miTools 更新费用条件ToolStripMenuItem=更新费用条件
miTools miUpdateJsGz=更新计算规则|工程.更新默认计算规则
miTools miUpdateFydeVer=更新费用定额版本|工程.更新费用定额版本
miTools miUpdateRationId=更新定额编号
miTools tsmiYJTX=一键调序
miTools 一键清除ToolStripMenuItem=一键清除|工程属性.一键清除
miTools 数据适配ToolStripMenuItem=数据适配|工程.数据适配
miTools tsMenuDalrenor=概算
miTools 晨曦AIXDeepSeekToolStripMenuItem=AI(DeepSeek)
miTools 对接企业OA系统ToolStripMenuItem=对接企业OA系统|工程.企业OA集成
msrMain miExamination=审核(&E)
miExamination 检查审核数据toolStripMenuItem6=检查审核数据
miExamination 审核报告toolStripMenuItem7=审核报告|审核报告
miExamination 智慧审核ToolStripMenuItem=智慧审核
miExamination 智慧审核ToolStripMenuItem1=智慧审核(新)
miExamination 验工计价ToolStripMenuItem=验工计价|工程.验工计价
msrMain mmiMemberFuns=会员功能(&M)
mmiMemberFuns 晨曦标讯ToolStripMenuItem=标讯
mmiMemberFuns 晨材网ToolStripMenuItem=晨材网
mmiMemberFuns tsmQuestionQuerySystem=问题查询系统
msrMain tsmiDebug=调试
tsmiDebug tsmiAutoAdjustDebug=自动调价(调试)
msrMain miHelp=帮助(&H)
miHelp miQdHelp=清单帮助|清单说明
miHelp miDeHelp=定额问题解答|定额问题解答
miHelp miFyDeHelp=费用定额帮助|费用定额
miHelp 定额问题解答ToolStripMenuItem=定额问题解答(网页)|定额问题解答
miHelp 定额勘误ToolStripMenuItem=定额勘误|工程.定额勘误
miHelp toolStripSeparator9
miHelp miCompanyHomePage=公司主页
miHelp 省站ToolStripMenuItem=省站
miHelp 省工料机信息网GToolStripMenuItem=省工料机信息网(&G)|省工料机信息网
miHelp 闽建价协造价信息服务平台ToolStripMenuItem=闽建价协造价信息服务平台
miHelp 福州市建设市场信息服务平台ToolStripMenuItem=福州市建设市场信息服务平台
miHelp 福建省工程造价成果文件信息登记ToolStripMenuItem=福建省工程造价成果文件信息登记
miHelp 福建省公共资源交易电子公共服务平台ToolStripMenuItem=福建省公共资源交易电子公共服务平台
miHelp toolStripSeparator1
miHelp 软件升级ToolStripMenuItem=软件升级
miHelp tsmiIdentInfos=锁授权信息
miHelp tssmiCheckLicExpInfo=到期提醒
miHelp 晨曦V码登录ToolStripMenuItem=V码登录|用户.登录
miHelp toolStripSeparator2
miHelp versionInfo=版本信息|版本信息
miHelp mi文件版本号=文件版本号
miHelp miAbout=关于(&A)|关于
tsrMain btnNewDoc=新建
tsrMain btnOpenDoc=打开
tsrMain btnCloseDoc=关闭
tsrMain btnSaveDoc=保存
tsrMain toolStripSeparator3
tsrMain btnUndo=撤销
tsrMain btnRedo=重做
tsrMain btnBackward=后退
tsrMain btnForward=前进
tsrMain toolStripSeparator6
tsrMain btnSysCalctor=计算器
tsrMain toolStripSeparator4
tsrMain btnGridSetting=表格设置
tsrMain btnShowInputSettings=输入设置
tsrMain tsbGcSet=工程设置
tsrMain btnShowChars=特殊字符
tsrMain btnChangJSFS=计税方式
tsrMain toolStripSeparator13
tsrMain btnCheckGc=工程检查
tsrMain tsrBtnCheckProjectByQb1=清标检查
tsrMain btnShowSq=送审
tsrMain btnShowKzj=控制价
tsrMain tsbGcKw=定额勘误
tsrMain tsbGcZb=工程指标
tsrMain btnReviewReport=审核报告
tsrMain tsbClzy=材料指引
tsrMain tsbYunReport=云报表
tsrMain toolStripSeparator15
tsrMain btnIdentInfos=锁授权
tsrMain tsbRemoteControl=远程协助
tsrMain toolStripSeparator16
tsrMain tsbJzzjLoad=集中组价载入
tsrMain tsbJzzjSave=集中组价保存
tsrMain tsbJzzjExport=集中组价导出
tsrMain tsbJzzjExit=退出集中组价
tsrMain toolStripSeparator10
tsrMain tsbSetFontSize=字体大小
tsrMain toolStripSeparator5
tsrMain tsBtnUserInfo=未登录
tsBtnUserInfo btnLogin=登录
tsBtnUserInfo toolStripSeparator11
tsBtnUserInfo btmOtherUser=其他用户
tsBtnUserInfo toolStripSeparator12
tsBtnUserInfo btnLogout=注销
tsrMain toolStripSeparator7
tsrMain btnExit=退出
ssrMain lbStatus=就绪
ssrMain lbCom=
ssrMain tsStage=
ssrMain tsslBQ=
ssrMain lbIdentInfo=
ssrMain tsSysState=";

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msrMain = new MenuStrip { Name = "msrMain" };
            this.tsrMain = new ToolStrip { Name = "tsrMain" };
            this.ssrMain = new StatusStrip { Name = "ssrMain" };
            // Every item field is created, also the few the table places nowhere, so no code meets a null item.
            foreach (FieldInfo field in typeof(AppWorkspace).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (typeof(ToolStripItem).IsAssignableFrom(field.FieldType))
                {
                    ToolStripItem item = (ToolStripItem)Activator.CreateInstance(field.FieldType);
                    item.Name = field.Name;
                    field.SetValue(this, item);
                }
            }
            foreach (string line in ItemTable.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int space = line.IndexOf(' ');
                int equals = line.IndexOf('=');
                string parent = line.Substring(0, space);
                string name = equals < 0 ? line.Substring(space + 1) : line.Substring(space + 1, equals - space - 1);
                ToolStripItem item = (ToolStripItem)typeof(AppWorkspace).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(this);
                string command = null;
                if (equals >= 0)
                {
                    string[] parts = line.Substring(equals + 1).Split('|');
                    item.Text = parts[0];
                    command = parts.Length > 1 ? parts[1] : null;
                }
                object owner = typeof(AppWorkspace).GetField(parent, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(this);
                if (owner is ToolStrip)
                {
                    ((ToolStrip)owner).Items.Add(item);
                    if (!(owner is StatusStrip) && !(item is ToolStripSeparator))
                    {
                        item.Tag = name;
                    }
                }
                else
                {
                    ((ToolStripDropDownItem)owner).DropDownItems.Add(item);
                    if (command != null)
                    {
                        item.Tag = command;
                        item.Click += (sender, e) => SysConfig.Current.PerformActionClick(sender);
                    }
                }
            }
            // 清标检查 sits in the 项目 menu's drop-down too; it carries the toolbar button's command.
            this.tsrBtnCheckProjectByQb.Tag = "tsrBtnCheckProjectByQb1";
            this.tsmiDebug.Visible = false;
            this.tsmiAutoAdjustDebug.Visible = false;
            this.miReadOnly.Visible = false;
            this.miMatPriceFilesManage.Visible = false;
            this.tssmiCheckLicExpInfo.Visible = false;
            this.miSaveMB.Enabled = false;
            this.miSaveAsSysMB.Enabled = false;
            this.miSaveAsMyMB.Enabled = false;
            this.lbCom.Spring = true;
            this.lbCom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.miFile.DropDownOpened += new EventHandler(this.miFile_DropDownOpened);
            this.信息价升级ToolStripMenuItem.Click += new EventHandler(this.信息价升级ToolStripMenuItem_Click);
            this.下载信息价ToolStripMenuItem.Click += new EventHandler(this.下载信息价ToolStripMenuItem_Click);
            this.tsMenuDalrenor.Click += new EventHandler(this.tsMenuDalrenor_Click);
            this.软件升级ToolStripMenuItem.Click += new EventHandler(this.软件升级ToolStripMenuItem_Click);
            this.工程节点统计ToolStripMenuItem.Click += new EventHandler(this.工程节点统计ToolStripMenuItem_Click);
            this.自动套定额ToolStripMenuItem.Click += new EventHandler(this.自动套定额ToolStripMenuItem_Click);
            this.miGenerateMatPriceFiles.Click += new EventHandler(this.miGenerateMatPriceFiles_Click);
            this.tssmiCheckLicExpInfo.Click += new EventHandler(this.tssmiCheckLicExpInfo_Click);
            this.btnLogin.Click += new EventHandler(this.btn_Login);
            this.btnLogout.Click += new EventHandler(this.btnLogout_Click);
            this.timerCheckUpdate = new Timer(this.components) { Interval = 3000 };
            this.timerCheckUpdate.Tick += new EventHandler(this.timerCheckUpdate_Tick);
            this.timerOpenFileList = new Timer(this.components) { Interval = 1000 };
            this.timerOpenFileList.Tick += new EventHandler(this.timerOpenFileList_Tick);
            this.timerGetSysState = new Timer(this.components) { Interval = 60000 };
            this.timerGetSysState.Tick += new EventHandler(this.timerGetSysState_Tick);
            this.timerCheckExprInfo = new Timer(this.components) { Interval = 60000 };
            this.timerCheckExprInfo.Tick += new EventHandler(this.timerCheckExprInfo_Tick);
            this.alertControl1 = new AlertControl(this.components);
            this.alertControl1.BeforeFormShow += new AlertFormEventHandler(this.alertControl1_BeforeFormShow);
            this.pnlClient = new DockPanel { Theme = new PlainTheme(), Name = "pnlClient", Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingMdi };
            this.lblCaption = new Label { Name = "lblCaption", Dock = DockStyle.Top, Height = 40, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            this.lblDescr = new Label { Name = "lblDescr", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.TopCenter };
            this.pnlWait = new Panel { Name = "pnlWait", Dock = DockStyle.Fill, Visible = false };
            this.pnlWait.Controls.Add(this.lblDescr);
            this.pnlWait.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlWait);
            this.Controls.Add(this.tsrMain);
            this.Controls.Add(this.msrMain);
            this.Controls.Add(this.ssrMain);
            this.MainMenuStrip = this.msrMain;
            this.IsMdiContainer = true;
            // The document forms are MDI children: their MDI client goes in front of the dock panel,
            // whose cut-out over it (a child window region) Mono does not make; OnLayout lays it below
            // the document pane's tabs.
            foreach (Control control in this.Controls)
                if (control is MdiClient) { control.BringToFront(); break; }
            this.Name = "AppWorkspace";
            this.Text = RaldaZa.Framework.AppManager.AppInfo.Title;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.AppWorkspace_FormClosing);
        }

        /// <summary>
        /// Lays the MDI client over the dock panel's document pane below its tabs, its client area where the
        /// pane shows its content, so that the tabs stay shown and take the user's clicks; the pane then lays
        /// its document forms out again in the MDI client moved.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            MdiClient client = this.Controls.OfType<MdiClient>().FirstOrDefault();
            DockPane pane = this.pnlClient.Panes.FirstOrDefault(p => p.DockState == DockState.Document);
            if (client == null || pane == null)
                return;
            Control tabs = pane.TabStripControl;
            int border = client.PointToScreen(Point.Empty).Y - this.PointToScreen(client.Location).Y;
            int top = this.PointToClient(tabs.PointToScreen(new Point(0, tabs.Height))).Y - border;
            Rectangle bounds = Rectangle.FromLTRB(this.pnlClient.Left, top, this.pnlClient.Right, this.pnlClient.Bottom);
            if (client.Dock == DockStyle.None && client.Bounds == bounds)
                return;
            client.Bounds = bounds;
            client.Dock = DockStyle.None;
            pane.PerformLayout();
        }
    }
}
