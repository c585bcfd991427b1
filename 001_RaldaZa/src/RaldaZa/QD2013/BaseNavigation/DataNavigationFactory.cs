/*
 * Creates the navigation views the host shows. Form-based views become child controls that fill
 * their parent (TopLevel false, Dock Fill) and are returned through an as cast, which yields null
 * when the form does not implement the requested interface. UserControl-based views are only
 * docked, and the cast to UserControl requires them to be one. The bill views are returned without
 * any docking.
 */
using RaldaZa.QD2013.QdViewShare.基础数据导航.Interface;

namespace RaldaZa.QD2013.BaseNavigation
{
	public static class DataNavigationFactory
	{
		public static IBillNavigation GenerateBillNavigation()
		{
			BillNavigationControl navigation = new BillNavigationControl();
			return navigation;
		}

		/// <summary>
		/// listingName goes straight to the control's constructor.
		/// </summary>
		public static IBillNavigation GenerateBillNavigation(string listingName)
		{
			BillNavigationControl navigation = new BillNavigationControl(listingName);
			return navigation;
		}

		public static IRationNavigation GenerateRationNavigation()
		{
			System.Windows.Forms.Form rationNavigation = new RationNavigationFrm();
			rationNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			rationNavigation.TopLevel = false;
			return rationNavigation as IRationNavigation;
		}

		public static IMemberNavigation GenerateMemberNavigation(IDocumentWorkspace documentWorkspace)
		{
			System.Windows.Forms.Form memberNavigation = new MemberNavigationForm(documentWorkspace);
			memberNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			memberNavigation.TopLevel = false;
			return memberNavigation as IMemberNavigation;
		}

		public static RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.ICatalogNavigation GenerateCatalogNavigation()
		{
			System.Windows.Forms.Form CatalogNavigationControl = new CatalogNavigationControl();
			CatalogNavigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			CatalogNavigationControl.TopLevel = false;
			return CatalogNavigationControl as RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.ICatalogNavigation;
		}

		public static ICustomRationNavigation GenerateCustomRationNavigation()
		{
			// Init has not run on the returned form, so it has no manager and fills no detail
			// until Init, or BaseNavigationViewFrom.ShowView, which calls it, runs.
			System.Windows.Forms.Form customRationNavigation = new AdditionalRationsFrm();
			customRationNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			customRationNavigation.TopLevel = false;
			return customRationNavigation as ICustomRationNavigation;
		}

		public static RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.ICustomListingNavigation GenerateCustomListingNavigation()
		{
			System.Windows.Forms.Form customListingNavigation = new CustomListingForm();
			customListingNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			customListingNavigation.TopLevel = false;
			return customListingNavigation as RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.ICustomListingNavigation;
		}

		public static RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.IXtQdZjNavigation GenerateXtQdZjNavigation(IDocumentWorkspace documentWorkspace)
		{
			IXtQdZjNavigation memberNavigation = new 系统人Control2(documentWorkspace);
			(memberNavigation as System.Windows.Forms.UserControl).Dock = System.Windows.Forms.DockStyle.Fill;
			return memberNavigation;
		}

		public static RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.INewQdZyNavigation GenerateNewQdZyNavigation(IDocumentWorkspace documentWorkspace)
		{
			// documentWorkspace is not passed to this control.
			INewQdZyNavigation memberNavigation = new NewQdZyControl();
			(memberNavigation as System.Windows.Forms.UserControl).Dock = System.Windows.Forms.DockStyle.Fill;
			return memberNavigation;
		}

		public static RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.IDeFyNavigation GenerateDeFyNavigation(IDocumentWorkspace documentWorkspace)
		{
			// No docking or TopLevel change here; the plain base form goes through an as cast, so
			// the result is null unless BaseNavigationViewFrom implements IDeFyNavigation.
			return new BaseNavigationViewFrom() as RaldaZa.QD2013.QdViewShare.基础数据导航.Interface.IDeFyNavigation;
		}
	}
}
