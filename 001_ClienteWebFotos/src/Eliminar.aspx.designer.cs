namespace ClienteWebFotos
{
	public partial class Eliminar
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.ListBox lsNombres;
		protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
		protected global::System.Web.UI.WebControls.Button btEliminar;
	}
}
