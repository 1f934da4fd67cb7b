/*
 * Exposes two SOAP web methods that read subject and grade data from a PostgreSQL database and
 * return each result as a DataSet. Each call reads the same named connection string, builds its
 * own connection and command, and lets a data adapter run the query.
 */
using System.Web;
using System.Web.Services;
using System.Configuration;
using Npgsql;
using System.Data;

namespace ServicioWebNotas
{
    [WebService(Namespace = "http://www.servicios.example/ServiciosWeb/", Description = "Notas alumnos")]

    public class ServWebNotas : WebService
    {
        public ServWebNotas()
        {
        }

        [WebMethod(Description = "Obtener los ID y los nombres de las asignaturas")]
        public DataSet ObtenerAsignaturas()
        {
            // If the named entry is missing from configuration, the indexer returns null and
            // reading ConnectionString throws.
            string cadConex = ConfigurationManager.ConnectionStrings["cc_notas_alumnos"].ConnectionString;
            NpgsqlConnection conex = new NpgsqlConnection(cadConex);

            NpgsqlCommand cmd = new NpgsqlCommand("SELECT id_asignatura, nombre FROM asignaturas", conex);
            NpgsqlDataAdapter da = new NpgsqlDataAdapter();
            da.SelectCommand = cmd;
            DataSet ds = new DataSet();
            // Fill opens the closed connection itself and closes it afterwards, so no explicit
            // Open is needed.
            da.Fill(ds, "asignaturas");
            return ds;
        }

        [WebMethod(Description = "Obtener el nombre y la nota del alumno especificado")]
        public DataSet ObtenerNota(int id_alum, int id_asig)
        {
            string cadConex = ConfigurationManager.ConnectionStrings["cc_notas_alumnos"].ConnectionString;
            NpgsqlConnection conex = new NpgsqlConnection(cadConex);

            // The join keeps only rows where the student is enrolled in the subject; otherwise the
            // notas table comes back empty.
            string cad = "SELECT alumnos.nombre, alums_asigs.nota FROM alumnos, asignaturas, alums_asigs "
                           + "WHERE alumnos.id_alumno=@id_alum AND asignaturas.id_asignatura=@id_asig"
                           + " AND alumnos.id_alumno=alums_asigs.id_alumno AND asignaturas.id_asignatura=alums_asigs.id_asignatura";
            NpgsqlCommand cmd = new NpgsqlCommand(cad, conex);
            cmd.Parameters.AddWithValue("@id_alum", id_alum);
            cmd.Parameters.AddWithValue("@id_asig", id_asig);
            NpgsqlDataAdapter da = new NpgsqlDataAdapter();
            da.SelectCommand = cmd;
            DataSet ds = new DataSet();
            da.Fill(ds, "notas");
            return ds;
        }

    }
}
