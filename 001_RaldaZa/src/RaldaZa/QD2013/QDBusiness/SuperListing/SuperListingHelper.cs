/*
 * Supporting types for the listing feature. SuperListingHelper hands out a shared QdParamManager:
 * GetManager returns the stored instance at once, and Build creates, at most once, a task that
 * yields it. SuperListingRationStore reads rations and ration contents from database tables and
 * copies them into lists before the tables are disposed. SuperListingBase adds computed quantity
 * lines to a list item. SuperListingSelector moves a selection through profileData.DataList and
 * throws when the new position has no B-type entry while XmListNotSuperlisting is false.
 */
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.QDBusiness.SuperListing
{
    using RaldaZa.QD2013.Lock;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness.Metric;
    using RaldaZa.QD2013.SuperDatabase;
    using RaldaZa.QdParametric;
    using System;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public static class SuperListingHelper
    {
        /// <summary>
        /// Created once by Build and returned to every later caller, including when its token was
        /// cancelled.
        /// </summary>
        private static Task<QdParamManager> buildTask;

        private static QdParamManager instance;
        private static readonly object lockobj = new object();

        /// <summary>
        /// 返回对象，不等待异步加载
        /// </summary>
        public static QdParamManager GetManager()
        {
            return instance;
        }

        /// <summary>
        /// 异步加载
        /// </summary>
        public static Task<QdParamManager> Build(CancellationToken cancellationToken = default)
        {
            // Double-checked: the unlocked test skips the lock after the first build, and the test
            // inside the lock stops two threads from each starting a task.
            if (buildTask is object)
            {
                return buildTask;
            }
            lock (lockobj)
            {
                if (buildTask is object)
                {
                    return buildTask;
                }
                // The task returns whatever instance holds when it runs. The token only stops a
                // task that has not started yet.
                return buildTask = Task.Factory.StartNew(() => instance, cancellationToken);
            }
        }
    }

    public class SuperListingZipService : IZipService
    {
        public string ReadXml(System.IO.Stream zip)
        {
            // Reads the whole stream as UTF-8 text; disposing the reader also closes the stream
            // passed in.
            using (var sr = new System.IO.StreamReader(zip, System.Text.Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// 基类定额 + 清单
    /// </summary>
    public class SuperListingBase
    {
        protected XmItem GetXmItemInfoFromData(RationData rationData)
        {
            return rationData.XmItem;
        }

        protected void UpdateDeMc(double xs, XmItem CurXmItem, CrHsItem CrHsItem, CrHsItem item, double userValue = -1)
        {
            // Computes the quantity with double.MaxValue and 0 as fixed arguments. It then
            // snapshots the item's existing list entries and adds the line as an Slmx row only
            // when it is a QDXMInfo.
            CrHsItem.CalculateQuantity(item, double.MaxValue, 0, userValue);
            var existsQd = CurXmItem.QdInfoListLoadFunc().ToArray();
            if (CrHsItem is QDXMInfo qdItem)
            {
                CurXmItem.AddSlmx(existsQd, qdItem);
            }
            return;
        }
    }

    public class SuperListingQdConfig : IQdConfig
    {
        public SuperListingQdConfig()
        {
        }

        public string GetRootPath()
        {
            return SuperListingUtils.GetSuperListingConfigRootPath();
        }
    }

    public class SuperListingRationStore : IRationStore
    {
        public SuperListingRationStore()
        {

        }

        public System.Collections.Generic.IEnumerable<Ration> GetRations(string zy, string range)
        {
            // ToList runs the projection while the SQL helper and table are still open; returning
            // the lazy query would read them after disposal.
            using (var curmsql = DescriptionArrayHelper.GetRationSQL())
            using (var ration = curmsql.MathNewRatioDataTable(RationStorageMold.Ration, zy, range))
            {
                var rations = ration.AsEnumerable()
                    .Select(x => GetRation(new RationData(x)));
                return rations.ToList();
            }
        }

        public System.Collections.Generic.IEnumerable<RationContent> GetRationContent(string zy, string debh)
        {
            // An unknown code gives an empty sequence. A found ration is disposed together with
            // the SQL helper and table.
            var rat = DescriptionArrayHelper.A2.GetRationByDebh(zy, debh);
            if (rat == null)
            {
                return Enumerable.Empty<RationContent>();
            }
            using (rat)
            using (var curmsql = RaldaZa.QD2013.SuperDatabase.Helper.GetSQL())
            using (var ration = curmsql.GetRationContentTable(rat.Id))
            {
                var rationContents = ration.AsEnumerable()
                    .Select(GetRationContent);
                return rationContents.ToList();
            }
        }

        private Ration GetRation(RationData rat)
        {
            return rat.Ration;
        }

        private RationContent GetRationContent(DataRow dr)
        {
            // A RationContentRelation of "1" selects the lower-case column set (content,
            // rcmls_ysl, jiage and others); any other value reads the alternative column names.
            if (File.RationContentRelation == "1")
            {
                return new RationContent
                {
                    DingEMingChen = dr["dingemingchen"].ToString(),
                    Content = dr["content"].ToString(),
                    UnitName = dr["unitname"].ToString(),

                    Quantity = dr["rcmls_ysl"].ToString(),
                    Dj = dr["jiage"].ToDouble(),
                    Jz = dr["jinzhong"].ToDouble(),
                    YzRate = dr["rcmls_bfb"].ToDouble(),
                };
            }
            return new RationContent
            {
                DingEMingChen = dr["DignEMingChen"].ToString(),
                Content = dr["Content"].ToString(),
                UnitName = dr["UnitName"].ToString(),

                Quantity = dr["Quantity"].ToString(),
                Dj = dr["Dj"].ToDouble(),
                Jz = dr["Jz"].ToDouble(),
                YzRate = dr["YzRate"].ToDouble(),
            };
        }
    }

    public partial class SuperListingSelector : IQdSelector
    {
        private void FindAndSetArtificialQd()
        {
            // ArtificialRecord becomes the first B-type entry of the current item, or null when
            // there is none.
            var artificialQd = CurQdItem.QdInfoListLoadFunc().FirstOrDefault(t => t.QDXMType == QDXM_TYPE.B);
            profileData.ArtificialRecord = artificialQd;
        }

        public XmItem CurQdItem => profileData.CurXmItem;

        public object GetCurQd()
        {
            return profileData.CurXmItem;
        }

        public string GetQdBh()
        {
            return profileData.CurXmItem.DetailQdbh;
        }

        public string GetQdYbh()
        {
            return profileData.CurXmItem.YbDetailQdbh;
        }

        public double GetQdDj()
        {
            return profileData.CurXmItem.FirstQdDj;
        }

        public string GetQdTz()
        {
            return profileData.CurXmItem.DetailTzsm;
        }

        public string GetQddw()
        {
            return profileData.CurXmItem.DetailDw;
        }

        public string GetQdmc()
        {
            return profileData.CurXmItem.DetailQdmc;
        }

        public void GoNext(bool skipExisting)
        {
            if (skipExisting)
            {
                // Searches forward from the next index for an item without QdbhIsIntegral; this
                // search does not wrap.
                profileData.SelectedIndex = profileData.DataList.FindIndex(profileData.SelectedIndex + 1, x => !x.QdbhIsIntegral);
            }
            else
            {
                // Steps forward with wrap-around: with 5 items, index 4 becomes 5 % 5 = 0.
                profileData.SelectedIndex += 1;
                profileData.SelectedIndex %= profileData.DataList.Count;
            }

            FindAndSetArtificialQd();

            // The selection has already moved when this throws, so the message includes the new
            // current item.
            if (!XmListNotSuperlisting && profileData.ArtificialRecord == null)
            {
                var curXm = CurQdItem;
                FindAndSetArtificialQd();
                throw new InvalidOperationException("智超管单控制项跳出范围，请去智超管单中跳出手调范围" + curXm);
            }
            // Specialty follows the profile's current record when there is one.
            if (profileData.Record != null)
            {
                Specialty = profileData.Record.Ration.Specialty;
            }
        }

        public void GoPrev(bool skipExisting)
        {
            if (skipExisting)
            {
                var idx = profileData.SelectedIndex;
                profileData.SelectedIndex = 0;
                // Searches the idx items before the current one, nearest first, and falls back
                // to 0 when none matches.
                var first = idx > 0 ? profileData.DataList.FindLastIndex(idx - 1, idx, x => !x.QdbhIsIntegral) : -1;
                if (first == -1)
                {
                    first = 0;
                }
                profileData.SelectedIndex = first;
            }
            else
            {
                // Steps back with wrap-around: from index 0 it goes to the last item, Count - 1.
                profileData.SelectedIndex -= 1;
                if (profileData.SelectedIndex < 0)
                {
                    profileData.SelectedIndex = profileData.DataList.Count - 1;
                }
            }

            FindAndSetArtificialQd();

            if (!XmListNotSuperlisting && profileData.ArtificialRecord == null)
            {
                var curXm = CurQdItem;
                FindAndSetArtificialQd();
                throw new InvalidOperationException("智超管单控制项跳出范围，请去智超管单中跳出手调范围" + curXm);
            }
            if (profileData.Record != null)
            {
                Specialty = profileData.Record.Ration.Specialty;
            }
        }
        /// <summary>
        /// Requires profileData.Record to be set; GoNext and GoPrev copy the specialty only when it
        /// is.
        /// </summary>
        public string GetCurSpecialty()
        {
            return profileData.Record.Ration.Specialty;
        }
    }
}
