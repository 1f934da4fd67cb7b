/*
 * Stores uploaded image bytes as files under the service's "fotos" folder and records each one as
 * a row in the PostgreSQL album table, and also removes a row together with its file. Each service
 * instance builds one connection from the "cc_fotos" connection string, and each web method opens
 * and closes it around a single command. AgregarFoto writes the file first and deletes it again if
 * the insert fails. EliminarFoto deletes the row first, then the file. Both methods check paths
 * with EstaDentroDe before touching the disk.
 */
using System;
using System.IO;
using Npgsql;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Configuration;

namespace ServicioWebFotos
{
    /// <summary>
    /// Servicio web para agregar y eliminar fotos del álbum
    /// </summary>
    public class ServWebFotos : System.Web.Services.WebService
    {
        /// <summary>
        /// The same name prefixes the value stored in the foto column, for example "fotos\gato.png"
        /// on Windows, and EliminarFoto later resolves that value against the application root.
        /// </summary>
        private const String sCarpFotos = "fotos";
        // Sólo se guardan imágenes: la carpeta fotos se sirve y cualquier otro tipo podría ejecutarse en el servidor
        private static readonly String[] sExtImagenes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        private String sConexion;
        /// <summary>
        /// Shared by both web methods, which each open and close it around one command.
        /// </summary>
        private NpgsqlConnection ConexionBdFotos;
        public ServWebFotos()
        {
            sConexion = System.Configuration.ConfigurationManager.ConnectionStrings["cc_fotos"].ConnectionString;
            ConexionBdFotos = new NpgsqlConnection(sConexion);
        }

        /*****************************************WEB METHODS***************************/

        [WebMethod(Description = "Añadir una foto a la BD fotos y copiar el array de bytes en la carpeta fotos como una imagen")]
        public void AgregarFoto(String nomFich, String nombre, String autor, String descripcion, byte[] img)
        {

            String DirSubida = Server.MapPath(sCarpFotos);
            FileStream strFS = null;
            try
            {
                if (!Directory.Exists(DirSubida))
                {
                    Directory.CreateDirectory(DirSubida);
                }
                // The trailing separator lets nomFich be appended directly and gives EstaDentroDe
                // a complete folder path to compare against.
                if (!DirSubida.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    DirSubida += Path.DirectorySeparatorChar.ToString();
                }
                String rutaFich = DirSubida + nomFich;
                // Rejects any name that resolves outside the folder, such as "..\web.config". The
                // extension is lowercased first, so "gato.PNG" passes as ".png".
                if (!EstaDentroDe(rutaFich, DirSubida) || Array.IndexOf(sExtImagenes, Path.GetExtension(rutaFich).ToLowerInvariant()) < 0)
                {
                    throw new ArgumentException("Nombre de fichero no válido", "nomFich");
                }
                // File.Create replaces any existing file with the same name.
                strFS = System.IO.File.Create(rutaFich);
                strFS.Write(img, 0, img.Length);
            }
            finally
            {
                if (strFS != null)
                {
                    strFS.Close();
                }
            }
            //Almacenar/insertar la url+foto en la base de datos para la tabla album
            String sQuery = "insert into album (foto, nombre, autor, descripcion) values (:foto,:nombre,:autor,:descripcion)";
            NpgsqlCommand comando = new NpgsqlCommand(sQuery, ConexionBdFotos);

            // Sin tamaño: Npgsql recortaría un nombre largo y la fila no nombraría el fichero guardado
            comando.Parameters.Add(new NpgsqlParameter("foto", NpgsqlTypes.NpgsqlDbType.Varchar));
            // This relative path is the value that EliminarFoto receives as fotoSeleccionada.
            comando.Parameters["foto"].Value = sCarpFotos + Path.DirectorySeparatorChar.ToString() + nomFich;

            comando.Parameters.Add(new NpgsqlParameter("nombre", NpgsqlTypes.NpgsqlDbType.Varchar, 30));
            comando.Parameters["nombre"].Value = nombre;

            comando.Parameters.Add(new NpgsqlParameter("autor", NpgsqlTypes.NpgsqlDbType.Varchar, 30));
            comando.Parameters["autor"].Value = autor;

            comando.Parameters.Add(new NpgsqlParameter("descripcion", NpgsqlTypes.NpgsqlDbType.Varchar, 400));
            comando.Parameters["descripcion"].Value = descripcion;

            try
            {
                comando.Connection.Open();
                comando.ExecuteNonQuery();
            }
            catch
            {
                //Sin fila en el álbum, el fichero ya guardado sobra
                File.Delete(DirSubida + nomFich);
                // The bare throw passes the original database exception on to the caller after the
                // file has been removed.
                throw;
            }
            finally
            {
                // Close also runs when Open itself failed.
                comando.Connection.Close();
            }
        }

        [WebMethod(Description = "Eliminar una foto de la BD fotos y eliminar la imagen de la carpeta fotos")]
        public void EliminarFoto(String fotoSeleccionada)
        {
            //Eliminar foto de la BD fotos
            String sQuery = "delete from album where foto = :foto";
            NpgsqlCommand comando = new NpgsqlCommand(sQuery, ConexionBdFotos);

            comando.Parameters.Add(new NpgsqlParameter("foto", NpgsqlTypes.NpgsqlDbType.Varchar, 30));
            comando.Parameters["foto"].Value = fotoSeleccionada;

            // Open sits outside the try, so if it fails there is no connection to close.
            comando.Connection.Open();
            try
            {
                comando.ExecuteNonQuery();
            }
            finally
            {
                comando.Connection.Close();
            }

            //Eliminar de la carpeta fotos dentro de la raíz de la aplicación la imagen seleccionada a eliminar

            String ruta = Server.MapPath("~/");
            // The separator ensures that "fotos\x.png" joins the root as a child path.
            if (!ruta.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                ruta += Path.DirectorySeparatorChar.ToString();
            }
            String rutaFoto = ruta + fotoSeleccionada;
            // The row is already gone by this point. A value that resolves outside the root's
            // fotos folder loses only its row, and a missing file is skipped.
            if (EstaDentroDe(rutaFoto, ruta + sCarpFotos) && File.Exists(rutaFoto))
            {
                File.Delete(rutaFoto);
            }

        }

        /// <summary>
        /// Both paths go through Path.GetFullPath, so ".." segments are resolved before the
        /// comparison. The separator appended to the base stops a sibling such as "fotos2" from
        /// matching "fotos", and the prefix test ignores case.
        /// </summary>
        private static bool EstaDentroDe(String ruta, String carpeta)
        {
            String sep = Path.DirectorySeparatorChar.ToString();
            String baseCompleta = Path.GetFullPath(carpeta);
            if (!baseCompleta.EndsWith(sep))
            {
                baseCompleta += sep;
            }
            return Path.GetFullPath(ruta).StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
        }
    }
}
