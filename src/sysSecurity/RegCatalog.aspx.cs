/*
 * Calls PageBegin with a title and true, then data-binds the page; each read of CatalogTB fetches
 * a fresh table from CatalogsDB.GetAllCatalogs.
 */
namespace ralralix.Webs.sysSecurity
{
	using System;
	using System.Data;
	using ralralix.DA;

	/// <summary>
	///	全部功能目录。
	/// </summary>
	public class RegCatalog : PageBase
	{
		protected System.Web.UI.WebControls.DataGrid dgdCatalog;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("目录管理", true);
			this.DataBind();
		}

		public DataTable CatalogTB
		{
			get { return new CatalogsDB().GetAllCatalogs(); }
		}
	}
}
