/*
 * Pushes a string to the listing service and checks whether business work can go ahead. Both
 * methods send their requests through the base class's GetResultMessage, which supplies the
 * request with its timeout and proxy retry, while the callbacks here write the body and parse the
 * JSON ResultMessage. CanExecute first pings the account service and then looks up company
 * details. When that lookup returns no Version entries, it resets the shared QDTaskPane account
 * controls to a disabled placeholder and reports false.
 */
using RaldaZa.QD2013.WorkSpace.Units;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using RaldaZa.QD2013.QDBusiness.Service;
using RaldaZa.QD2013.WorkSpace.城建院数据汇总;

namespace RaldaZa.QD2013.QDBusiness.企业数据
{
    public class ListingAPI : EnterpriseDataAPI
    {
        /// <summary>
        /// Fire-and-forget push: the string is posted as UTF-8 on a task started by
        /// Task.Factory.StartNew, and the parsed ResultMessage is discarded, so callers only learn
        /// that the task finished. Write or read failures inside the callback give an empty
        /// ResultMessage, and a WebException from GetResponse becomes null in GetResultMessage.
        /// </summary>
        public static Task Push(string data)
        {
            return Task.Factory.StartNew(() =>
            {
                GetResultMessage((req) =>
                    {
                        string param = data;
                        byte[] buffer = Encoding.UTF8.GetBytes(param);
                        req.ContentLength = buffer.Length;
                        Stream stream = null;
                        try
                        {
                            stream = req.GetRequestStream();
                            stream.Write(buffer, 0, buffer.Length);
                            stream.Close();
                        }
                        catch (Exception ex)
                        {
                            return new ResultMessage();
                        }

                        HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                        Stream s;
                        try
                        {
                            s = response.GetResponseStream();
                            MemoryStream ms = new MemoryStream();
                            s.CopyTo(ms);
                            buffer = ms.ToArray();
                            ms.Close();
                            s.Close();
                        }
                        catch (Exception ex)
                        {
                            return new ResultMessage();
                        }


                        string respMessage = Encoding.UTF8.GetString(buffer);
                        return JsonConvert.DeserializeObject<ResultMessage>(respMessage);

                    }, $"{GetHostUrl()}/qdlistapi/qdlist/push");
            });
        }

        /// <summary>
        ///由业务线程比如BuildFlowWnd调用，不可用作心跳
        /// </summary>
        /// <returns></returns>
        public static bool CanExecute()
        {
            // An unreachable server ends the check at once with false, before any company lookup.
            if (EnterpriseDataAPI.Ping() == false)
            {
                return false;

            }
            // Posts an empty body built by req.RequestBody to the company detail endpoint and
            // parses the JSON reply; failures while writing or reading give an empty
            // ResultMessage.
            var OrgId_ = EnterpriseDataAPI.GetResultMessage((req) =>
            {
                byte[] buffer = req.RequestBody("");
                req.ContentLength = buffer.Length;

                Stream stream = null;

                try
                {
                    stream = req.GetRequestStream();
                    stream.Write(buffer, 0, buffer.Length);
                    stream.Close();
                }
                catch (Exception ex)
                {
                    return new ResultMessage();
                }

                HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                Stream s;
                try
                {
                    s = response.GetResponseStream();
                    MemoryStream ms = new MemoryStream();
                    s.CopyTo(ms);
                    buffer = ms.ToArray();
                    ms.Close();
                    s.Close();
                }
                catch (Exception ex)
                {
                    return new ResultMessage();
                }

                string respMessage = Encoding.UTF8.GetString(buffer);
                return JsonConvert.DeserializeObject<ResultMessage>(respMessage);

            }, $"{GetHostUrl()}/AccountApi/api/Company/ShowCompanyDetail");

            // Only a 200 reply with a null or empty Version list returns false; a null result,
            // another code or a non-empty Version all fall through to true. For example, Code 200
            // with Version count 0 resets the account panel and returns false, while Code 500
            // returns true.
            if (OrgId_ != null && OrgId_.Code == 200)
            {
                // The update time is refreshed for every 200 reply, whether or not Version entries
                // follow.
                BasePubHelper.UpdateTime = Global.GetModifyTime();

                List<OrgResult> emptyResults = new List<OrgResult>();

                if (OrgId_.Version == null || OrgId_.Version.Count == 0)
                {
                    {
                        // Resets the shared account panel: empties the organisation list and its
                        // items, stops the loading animation, shows one disabled placeholder item
                        // in the error colour and disables the combo box.
                        var getInstance = QDTaskPane.Instance as QDTaskPane;
                        CommunityItem communityItem;

                        getInstance.WpfAccount.OrgItems = emptyResults;
                        getInstance.WpfAccount.CommunityItems.Clear();
                        getInstance.WpfAccount.SetLoadingAnimation(false);
                        communityItem = new CommunityItem() { IsEnabled = false, Foreground = QDTaskPane.AccountErrorColor, Text = "暂无项目" };


                        getInstance.WpfAccount.CommunityItems.Add(communityItem);
                        getInstance.ComBxAccount.SetSourceName(communityItem.Text);
                        getInstance.ComBxAccount.SetForegroundBrushAndBorderBrush(()=> QDTaskPane.AccountErrorColor);
                        getInstance.ComBxAccount.IsEnabled = false;
                        getInstance.ComBxAccount.SetBackColorEdit();
                        getInstance.ComBxAccount.Refresh();
                        return false;

                    }

                }
            }
            return true;
        }
    }
}
