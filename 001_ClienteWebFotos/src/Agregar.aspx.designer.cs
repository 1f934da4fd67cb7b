namespace ClienteWebFotos
{
	public partial class Agregar
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.FileUpload fuFichero;
		protected global::System.Web.UI.WebControls.Label etErrFichero;
		protected global::System.Web.UI.WebControls.Label etMsjFichero;
		protected global::System.Web.UI.WebControls.TextBox ctNombre;
		protected global::System.Web.UI.WebControls.Label etErrNombre;
		protected global::System.Web.UI.WebControls.TextBox ctAutor;
		protected global::System.Web.UI.WebControls.Label etErrAutor;
		protected global::System.Web.UI.WebControls.TextBox ctDescripcion;
		protected global::System.Web.UI.WebControls.Button btAgregar;
	}
}
