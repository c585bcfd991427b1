/*
 * Connects the consumption view's tree grid to its lines. Cell reads go through
 * GetNodeValueExtand, which derives display values for DgYItem and HLItem rows. Cell writes arrive
 * through the tree's DoSetNodeValue hook, and SetNodeValueExtand routes price, quantity, code,
 * category and mctj edits to their handlers, some as undoable steps through the view. Machine
 * lines can take their material and price from information-price rows of the working version,
 * which GetInputMaterialByBh reads and applies in a fixed order.
 */
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Data.Core.Material.CustomProvide;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.UnitPrice;
using Microsoft.VisualBasic;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.CSharp.RuntimeBinder;

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.消耗量.Actions
{
	/// <summary>
	/// Reads and writes consumption-line cells in the tree grid. Edits to price, quantity, code, category and
	/// mctj are routed to the matching handlers.
	/// </summary>
	public class XhlBandHelper : ElementListBandHelper<ConsumeCompositionsFrm>
	{
		public XhlBandHelper()
		{
		}

		/// <summary>
		/// 操作消耗量视图的工料机树; 用户修改的单元格值经 DoSetNodeValue 写入工料机
		/// </summary>
		public XhlBandHelper(cxTreeList treeList, ConsumeCompositionsFrm view)
			: base(treeList, view)
		{
			// From here on the tree's cell writes call this helper's DoSetNodeValue.
			treeList.DoSetNodeValue = this.DoSetNodeValue;
		}
		
		public override void DoAfterSeValue(Element element, string fieldname)
		{
			// Only a changed DGZJValue acts here, by calling the view's SyncDjToNext for that
			// line.
			if (fieldname == "DGZJValue")
			{
				var hl = element as HLItem;
				if (hl != null) base.View.SyncDjToNext(hl);
			}
		}

		public override object GetNodeValueExtand(Element element, string fieldname, object defvalue, TreeCellState cellstate)
		{
			object result;
			if (element is DgYItem)
			{
				DgYItem element2 = element as DgYItem;
				fieldname = fieldname.ToLower();
				// DGLB holds comma-separated parts: "A,B" shows "A" as dglb and "B" as dgtype; a
				// single "A" shows dgtype 定; null shows 定 for both.
				if (fieldname == "dglb")
				{
					if (element2.DGLB != null)
					{
						result = element2.DGLB.Split(new char[]
						{
							','
						})[0];
					}
					else
					{
						result = "定";
					}
				}
				else if (fieldname == "dgtype")
				{
					if (element2.DGLB != null)
					{
						result = ((element2.DGLB.Split(new char[]
						{
							','
						}).Length <= 1) ? "定" : element2.DGLB.Split(new char[]
						{
							','
						})[1]);
					}
					else
					{
						result = "定";
					}
				}
				else
				{
					result = defvalue;
				}
			}
			else if (element is HLItem)
			{
				HLItem hlItem = element as HLItem;
				string text = fieldname.ToLower();
				if (text == "dgzjvalue")
				{
					// Only the exact spelling DgZjValue takes this path. With DgYItem rows in the
					// catalog, the markup comparison runs before DGZJValue is read; otherwise
					// LSDGZJValue is shown. Any other casing reads DGZJValue directly.
					if (fieldname == "DgZjValue")
					{
						if (hlItem.ParentCatalog.IsHaveDgYItem)
						{
							hlItem.TemporaryComparerClMarkup();
							result = hlItem.DGZJValue;
						}
						else
						{
							result = hlItem.LSDGZJValue;
						}
					}
					else
					{
						result = hlItem.DGZJValue;
					}
				}
				else if (text == "bh")
				{
					result = hlItem.BH;
				}
				else if (text == "gthl")
				{
					result = hlItem.GTHL;
				}
				else if (text == "jthl")
				{
					result = hlItem.JTHL;
				}
				else
				{
					// Any other field shows its default, except on 管 lines, which show 0.
					result = defvalue;
					if (hlItem.LB == "管")
					{
						result = 0;
					}
				}
			}
			else
			{
				result = base.GetNodeValueExtand(element, fieldname, defvalue, cellstate);
			}
			return result;
		}
		
		public void ChangedClField(HLItem hl, string fieldname, string val)
		{
			string name = fieldname.ToLower();
			// Only a non-blank cl_bhname edit acts: the first line of HLBhsEnd with that BH lends
			// its CL_BHName, and no match changes nothing.
			if (name == "cl_bhname" && !string.IsNullOrWhiteSpace(val))
			{
				HLItem hLItem = ClComposite.Instance.HLBhsEnd.FirstOrDefault((HLItem x) => x.BH == val);
				if (hLItem != null)
				{
					hl.CL_BHName = hLItem.CL_BHName;
				}
			}
		}

		private static void CopyProjectMaterialState(GcClItem source, MaterialData target)
		{
			if (source == null || target == null)
			{
				return;
			}
			// Only 主材 and 半成品料 targets are touched. Each value keeps the project's figure only
			// when its manual flag is set, else 0; ManualJgbz false gives DJ 0.0.
			if (target.CoreDataType == CoreElement.主材 || target.CoreDataType == CoreElement.半成品料)
			{
				target.DJ = source.ManualJgbz ? source.Cl_DJ : 0.0;
				target.Cl_SH = source.ManualSh ? source.CL_SH : 0.0;
				target.Cl_SJDJ = source.ManualSj ? source.Cl_SJDJ : 0.0;
			}
		}

		private static void ApplyLyXxjRow(MaterialData target, XxjDbHelper.XxjRow lyXxj)
		{
			if (target == null || lyXxj == null)
			{
				return;
			}
			// The row replaces the type, price and both member lists. A price entry needs both B1
			// and B2, and a catalog entry needs both GCLB1 and GCLB2; without the latter, a
			// CL_Type of 0 or more goes to SetAllCatalogNames. The unit is taken from the row only
			// when the material has none.
			target.CL_Type = XxjDbHelper.CorrectManageHl(lyXxj.ManageHl);
			target.DJ = lyXxj.CLDJ;
			target.BzMemberPrice.Clear();
			target.BzMemberHl.Clear();
			if (!string.IsNullOrWhiteSpace(lyXxj.B1) && !string.IsNullOrWhiteSpace(lyXxj.B2))
			{
				target.BzMemberPrice.Add(new BzMemberPriceData(lyXxj.B1, lyXxj.B2, lyXxj.CLDJ));
			}
			if (!string.IsNullOrWhiteSpace(lyXxj.GCLB1) && !string.IsNullOrWhiteSpace(lyXxj.GCLB2))
			{
				target.BzMemberHl.Add(new BzMemberHlData(lyXxj.GCLB1, lyXxj.GCLB2));
			}
			else if (target.CL_Type >= 0.0)
			{
				target.BzMemberHl.SetAllCatalogNames(target.CL_Type);
			}
			if (string.IsNullOrWhiteSpace(target.DW))
			{
				target.DW = lyXxj.CLDW;
			}
			target.IsManualXxjSource = true;
			target.SetPriceLastValue();
		}

		private MaterialData GetInputMaterialByBh(string bh, GcClItem gccl, GcCatalog catalog)
		{
			// A blank code or a catalog without a parent gives null, as does a code with no row in
			// the working version.
			if (string.IsNullOrWhiteSpace(bh) || catalog == null || catalog.ParentCatalog == null)
			{
				return null;
			}
			var workingVersionLocalPath = catalog.ParentCatalog.WorkingVersionLocalPath;
			// The flag passed to the lookup is 5 for a catalog whose Period is 2.0, and 2 for any
			// other.
			var materialFlag = 2;
			if (catalog.Period == 2.0)
			{
				materialFlag = 5;
			}
			var lyXxj = XxjDbHelper.GetLyXxjByCode(workingVersionLocalPath, materialFlag, bh);
			if (lyXxj != null)
			{
				var customClzc = new CustomCLZC();
				var host = new MaterialProviderHost(new XxjMaterialProvider());
				var materialData = host.GetMaterial(lyXxj.ZCType, lyXxj.ZCID);
				// Order matters. The row's values go on first, then a CLDJ set on the new
				// CustomCLZC overrides the price, and last the project's manual state, which for
				// 主材 and 半成品料 can reset DJ to 0. With gccl null, as from the mctj edit, that last
				// step returns at once.
				ApplyLyXxjRow(materialData, lyXxj);
				ApplyHostMaterialToCpi(catalog, customClzc, materialData);
				CopyProjectMaterialState(gccl, materialData);
				return materialData;
			}
			return null;
		}

		/// <summary>
		/// 宿主材料带到信息价(补充材料)记录: 记录取材料的编号、名称、单位与类别; 记录有单价时材料取该单价
		/// </summary>
		private static void ApplyHostMaterialToCpi(GcCatalog catalog, CustomCLZC customClzc, MaterialData materialData)
		{
			if (customClzc == null || materialData == null)
			{
				return;
			}
			if (customClzc.CLDJ.HasValue)
			{
				materialData.DJ = (double)customClzc.CLDJ.Value;
			}
			customClzc.CLBH = materialData.BH;
			customClzc.CLMC = materialData.MC;
			customClzc.CLDW = materialData.DW;
			customClzc.CLLB = materialData.LB;
		}

		/// <summary>
		/// 机械台班的价格条件(mctj)为数值时, 即为该机械的单价
		/// </summary>
		private void hl_JxcGetJjPriece(HLItem hl, string value)
		{
			double price;
			// Text that does not parse as a number under the current culture leaves the price
			// unchanged.
			if (double.TryParse(value, out price))
			{
				hl.DJ = price;
			}
		}

		/// <summary>
		/// 重算一条工料机的金额
		/// </summary>
		public void CalcSingle(HLItem hl)
		{
			hl.UpdateJe();
		}

		/// <summary>
		/// 重算视图中全部工料机的金额, 再刷新树
		/// </summary>
		public void Recalc()
		{
			if (this.View == null || this.View.HLList == null)
			{
				// With no view or no list, nothing is recalculated and the tree is not refreshed.
				return;
			}
			foreach (HLItem hl in this.View.HLList)
			{
				this.CalcSingle(hl);
			}
			this.View.CheckTreeList();
		}

		public override bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
		{
			// Every path returns false, including non-HLItem rows, which are ignored.
			HLItem hLItem = e.Element as HLItem;
			if (hLItem == null)
			{
				return false;
			}
			string field = e.FieldName.ToLower();
			if (field == "dj")
			{
				// The typed price is one step of the workspace's history: its undo puts the price and its kind back.
				this.View.PerformElementChange(hLItem, x => this.ChangedDj(x, e.Value.ToString()));
				return false;
			}
			if (field == "sl")
			{
				// A typed quantity (per unit of the item) is one step of the workspace's history.
				double sl = Convert.ToDouble(e.Value, System.Globalization.CultureInfo.InvariantCulture);
				// The quantity was parsed with the invariant culture, so "1.5" is 1.5 under any
				// locale; text that is not a number throws.
				this.View.PerformElementChange(hLItem, x => x.SL = sl);
				return false;
			}
			if (field == "bh")
			{
				// Leading *, . and _ are stripped and the code is upper-cased ("*_ab12" becomes
				// "AB12") before the line is rebuilt; the active catalog is recalculated
				// afterwards.
				this.ChangedBH(hLItem, e.Value.ToString().TrimStart(new char[]
				{
					'*',
					'.',
					'_'
				}).ToUpper());
				this.CalcActiveCatalog();
				return false;
			}
			if (field == "lb")
			{
				// A typed category is one step of the workspace's history (the line counts under the fee of its new category).
				var mementos = new System.Collections.Generic.List<IMemento> { new ElementFieldMemento(hLItem, "LB", "LB", hLItem.LB) };
				// The old LB is captured in the record before ChangedLb runs.
				this.View.PerformChange("类别", mementos, () => this.ChangedLb(hLItem, e.Value.ToString()));
				return false;
			}
			if (field == "mctj")
			{
				// Only 机 lines with a value act. A material found for the line's current code
				// replaces its ID, code, catalog name and category, both on the object and through
				// SetFieldValue. The typed value is then tried as the price whether or not a
				// material was found.
				if (hLItem.LB == "机" && e.Value != null)
				{
					MaterialData inputMaterialByBh = this.GetInputMaterialByBh(hLItem.BH, null, hLItem.ParentCatalog);
					if (inputMaterialByBh != null)
					{
						hLItem.ID = inputMaterialByBh.ID;
						hLItem.BH = inputMaterialByBh.BH;
						hLItem.GCLB = inputMaterialByBh.CatalogName;
						hLItem.LB = CoreDataConvertFacade.GetLb(inputMaterialByBh.CoreDataType);
						e.Element.SetFieldValue(InformationEntity.CreateInstance().HLData.Fields.BH, inputMaterialByBh.BH.ToString(), false, false);
						e.Element.SetFieldValue(InformationEntity.CreateInstance().HLData.Fields.GCLB, inputMaterialByBh.CatalogName.ToString(), false, false);
						e.Element.SetFieldValue(InformationEntity.CreateInstance().HLData.Fields.LB, CoreDataConvertFacade.GetLb(inputMaterialByBh.CoreDataType).ToString(), false, false);
					}
					hl_JxcGetJjPriece(hLItem, e.Value.ToString());
				}
				return false;
			}
			return false;
		}
		
		/// <summary>
		/// Applies a typed unit price. For 机 and 半 lines, the matching element in the view's
		/// HLList is switched to DjType "sdj".
		/// </summary>
		private void ChangedDj(HLItem hl, string value)
		{
			// Blank input or "0" becomes 0.0001; other text is parsed with the current culture. An
			// automatic price is set and loses its automatic flag, and only 机 and 半 lines then
			// write the grid cell and switch their list element to sdj, the same in every DjType
			// branch. A manual price is set, recalculated through CalcSingle and written to the
			// grid, and the list element of a 机 or 半 line is switched to sdj.
			HLItem hLItem = hl;
			CatalogBiz catalogBiz = new CatalogBiz();
			catalogBiz.ForceApplyMemento();
			ConsumeCompositionsFrm consumeCompositionsFrm = this.View;
			double dj = Convert.ToDouble((string.IsNullOrWhiteSpace(value) || value == "0") ? "0.0001" : value);
			// dynamic: LB and DjType of the element found by Ident are resolved at run time.
			dynamic elementByElement;
			if (hLItem.IsAutoDj())
			{
				hl.DJ = dj;
				hLItem.IsAutoDj(false);
				if (hLItem.LB == "机" || hLItem.LB == "半")
				{
					if (hLItem.DjType == "lydj")
					{
						elementByElement = consumeCompositionsFrm.HLList.GetByIdent(hl.Ident);
						this.View.gridEngineeringConsumption.SeValue(hl, "*DJ", string.Concat(dj));
						if (elementByElement.LB == "机")
						{
							elementByElement.DjType = "sdj";
							hl.DJ = dj;
							return;
						}
						if (elementByElement.LB == "半")
						{
							elementByElement.DjType = "sdj";
							hl.DJ = dj;
							return;
						}
					}
					else if (hLItem.DjType == "hndj")
					{
						elementByElement = consumeCompositionsFrm.HLList.GetByIdent(hl.Ident);
						this.View.gridEngineeringConsumption.SeValue(hl, "*DJ", string.Concat(dj));
						if (elementByElement.LB == "机")
						{
							elementByElement.DjType = "sdj";
							hl.DJ = dj;
							return;
						}
						if (elementByElement.LB == "半")
						{
							elementByElement.DjType = "sdj";
							hl.DJ = dj;
							return;
						}
					}
					else
					{
						hl.DJ = dj;
						elementByElement = consumeCompositionsFrm.HLList.GetByIdent(hl.Ident);
						this.View.gridEngineeringConsumption.SeValue(hl, "*DJ", string.Concat(dj));
						if (elementByElement.LB == "机")
						{
							elementByElement.DjType = "sdj";
							hl.DJ = dj;
							return;
						}
						if (elementByElement.LB == "半")
						{
							elementByElement.DjType = "sdj";
							hl.DJ = dj;
						}
					}
				}
				return;
			}
			hl.DJ = dj;
			consumeCompositionsFrm.BandHelper.CalcSingle(hl);
			elementByElement = consumeCompositionsFrm.HLList.GetByIdent(hl.Ident);
			this.View.gridEngineeringConsumption.SeValue(hl, "*DJ", string.Concat(dj));
			if (elementByElement.LB == "机")
			{
				elementByElement.DjType = "sdj";
				hl.DJ = dj;
				return;
			}
			if (elementByElement.LB == "半")
			{
				elementByElement.DjType = "sdj";
				hl.DJ = dj;
			}
		}
		
		private void ChangedBH(HLItem hl, string newBh)
		{
			ConsumeCompositionsFrm consumeCompositionsFrm = this.View;
			HLItemHelper valueHelper = new HLItemHelper(hl, newBh, consumeCompositionsFrm.HardPriceService);
			// Only a successful recomposition syncs the price onward and marks the view changed.
			if (valueHelper.DoCompisition())
			{
				this.View.SyncDjToNext(hl);
				this.View.SetFlag();
				return;
			}
		}
		
		private void ChangedLb(HLItem hlItem, string newlb)
		{
			ConsumeCompositionsFrm consumeCompositionsFrm = this.View;
			HLItemHelper valueHelper = new HLItemHelper(hlItem, consumeCompositionsFrm.HardPriceService);
			valueHelper.ChangedLb(newlb);
			this.View.SyncDjToNext(hlItem);
			this.View.SetFlag();
		}
		
		public void CalcActiveCatalog()
		{
			// When the view's SetMemento returns false, the active catalog is reset, every line is
			// recalculated, and the active catalog is renamed and refiltered. The price-fee action
			// runs on CatalogBiz.ActiveCatalog in both cases.
			if (!base.View.SetMemento())
			{
				CatalogBiz.ResetActiveCatalog();
				this.View.BandHelper.Recalc();
				if (base.View.Data_Catalog.ActiveCatalog != null)
				{
					base.View.Data_Catalog.ActiveCatalog.PerformRenameAction();
					base.View.Data_Catalog.DoFilterAction(null);
				}
			}
			CatalogBiz.ActiveCatalog.PerformChangedPriceAgainFeeButUnitPriceAction();
		}

		/// <summary>
		/// 获取主材价格预测规则
		/// </summary>
		private double GetDjByRule(HLItem hlItem)
		{
			// Only 主 lines get a rule price; others get 0. Each setting is a whole percentage
			// divided by 100 (9 becomes 0.09) and narrowed to float before the rules are built.
			if (hlItem.LB != "主")
				return 0;
			var CBRate = (float)(GlobalOptions.GetIntGlobalValue(GlobalOptions.ConstructionManagementRatesRate) / 100.0);
			var ZWRate = (float)(GlobalOptions.GetIntGlobalValue(GlobalOptions.TaxesRate) / 100.0);
			float m = (float)(GlobalOptions.GetIntGlobalValue(GlobalOptions.NotKnownM) / 100.0);
			float n = (float)(GlobalOptions.GetIntGlobalValue(GlobalOptions.NotKnownN) / 100.0);
			RaldaZa.QD2013.Data.Service.Core.UnitPrice.ZcJgGetted.ZcJgGettedRules Rule = new Data.Service.Core.UnitPrice.ZcJgGetted.ZcJgGettedRules(CBRate, ZWRate, m, n);
			return Rule.Get(hlItem);
		}
	}
}
