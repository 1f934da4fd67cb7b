/*
 * Checks the grades SOAP service against fixture rows with ids 9001 and 9002, which each test gets
 * fresh: xUnit runs InitializeAsync before and DisposeAsync after every test, each on its own
 * class instance.
 */
using System.Net;
using System.Xml.Linq;
using Xunit;
using static ServiciosWeb.Tests.Sitios;

namespace ServiciosWeb.Tests;

public class ServWebNotasTests : IAsyncLifetime
{
    const string Ns = "http://www.servicios.example/ServiciosWeb/";

    public async Task InitializeAsync()
    {
        // Clears any fixture rows left by an interrupted run so the inserts below do not collide
        // with existing ids.
        await DisposeAsync();
        await Sql(BdNotas, "INSERT INTO asignaturas VALUES (9001, 'Prueba Física'), (9002, 'Prueba Química')");
        await Sql(BdNotas, "INSERT INTO alumnos VALUES (9001, 'Prueba Luis')");
        await Sql(BdNotas, "INSERT INTO alums_asigs VALUES (9001, 9001, 8.5)");
    }

    public async Task DisposeAsync()
    {
        // Grade rows go first, before the student and subjects they point to.
        await Sql(BdNotas, "DELETE FROM alums_asigs WHERE id_alumno = 9001");
        await Sql(BdNotas, "DELETE FROM alumnos WHERE id_alumno = 9001");
        await Sql(BdNotas, "DELETE FROM asignaturas WHERE id_asignatura IN (9001, 9002)");
    }

    static Task<(HttpStatusCode, XDocument)> Llamar(string metodo, params (string, string)[] parametros) =>
        Soap(Notas + "ServWebNotas.asmx", Ns, metodo, parametros);

    [Fact]
    public async Task ObtenerAsignaturas_DevuelveTodasLasFilas()
    {
        var (estado, respuesta) = await Llamar("ObtenerAsignaturas");

        Assert.Equal(HttpStatusCode.OK, estado);
        var filas = respuesta.Descendants("asignaturas")
            .Select(f => (string)f.Element("id_asignatura")! + " " + (string)f.Element("nombre")!).Order();
        var enBd = (string)(await Sql(BdNotas, "SELECT string_agg(id_asignatura || ' ' || nombre, '|') FROM asignaturas"))!;
        // Both sides are sorted, so row order in the answer does not matter; the service must
        // return every subject in the table, fixtures included.
        Assert.Equal(enBd.Split('|').Order(), filas);
        Assert.Contains("9002 Prueba Química", filas);
    }

    [Fact]
    public async Task ObtenerNota_DevuelveNombreYNota_YNadaSinNota()
    {
        var (estado, respuesta) = await Llamar("ObtenerNota", ("id_alum", "9001"), ("id_asig", "9001"));

        Assert.Equal(HttpStatusCode.OK, estado);
        var nota = Assert.Single(respuesta.Descendants("notas"));
        Assert.Equal("Prueba Luis", (string)nota.Element("nombre")!);
        Assert.Equal(8.5m, (decimal)nota.Element("nota")!);

        (estado, respuesta) = await Llamar("ObtenerNota", ("id_alum", "9001"), ("id_asig", "9002"));

        Assert.Equal(HttpStatusCode.OK, estado);
        Assert.Empty(respuesta.Descendants("notas"));
    }
}
