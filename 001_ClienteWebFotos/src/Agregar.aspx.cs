using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClienteWebFotos.rServWebFotos;

namespace ClienteWebFotos
{
	// Página que agrega las fotos a la tabla "album"
	public partial class Agregar : System.Web.UI.Page
	{
		protected void btAgregar_Click(object sender, System.EventArgs e)
		{
			// Nothing is read or sent unless the file, name and author are all filled in. The
			// description may be empty.
			if(FormularioCorrecto())
			{
				// obtengo los datos del formulario
				string nomFich  = fuFichero.FileName;
				// The whole file is held in memory and sent as one base64 array in the SOAP call.
				int tamFich = (int)fuFichero.PostedFile.InputStream.Length;
				Byte[] img = new Byte[tamFich];
				fuFichero.PostedFile.InputStream.Read(img, 0, tamFich);
				string nombre = ctNombre.Text;
				string autor = ctAutor.Text;
				string descripcion = ctDescripcion.Text;
				// caja descripcion vacia, por defecto:
				if(ctDescripcion.Text.Length == 0)
					descripcion = "-- Sin Descripción --";
				// subo la imagen con la funcion del Servicio Web
				ServWebFotos wsFoto = new ServWebFotos();

				try{
				wsFoto.AgregarFoto(nomFich, nombre, autor, descripcion, img);
				etMsjFichero.Text = "Archivo subido con éxito!!!";
				// Reached only when the service call did not throw.
				Response.Redirect("Mostrar.aspx");
				}catch(Exception){  
								etMsjFichero.Text = "Problemas al subir el archivo." ;
				}
			}
		}

   protected bool FormularioCorrecto()
   {
		// Every check runs even after an earlier one fails, so each missing field shows its
		// message in the same postback.
		bool ficheroCorrecto = true;
	    bool nombreCorrecto = true;
	    bool autorCorrecto = true;

	    // Cleared first so errors from an earlier postback do not linger.
	    etErrNombre.Text = "";
	    etErrAutor.Text = "";
	    etMsjFichero.Text = "";

	    // comprobar Fichero no vacío
	    if(fuFichero.FileName.Length == 0)
	    {
			etMsjFichero.Text = "* Error: seleccione un archivo!!";
			ficheroCorrecto = false;
	    }
	
	    // comprobar Autor no vacío
	    if(ctAutor.Text.Length == 0) 
	    {
			etErrAutor.Text = "* Error: debe introducir un autor";
			autorCorrecto = false;
	    }

	    // comprobar Nombre no vacío
	    if(ctNombre.Text.Length == 0) 
	    {
			etErrNombre.Text = "* Error: debe introducir un nombre";
			nombreCorrecto = false;
	    }

	   return ficheroCorrecto && nombreCorrecto && autorCorrecto;
	  }

	}
}
