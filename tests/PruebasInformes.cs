/*
 * Checks the location reports and the location search against rows the tests insert through Datos.
 * Ui.Informe waits for each report's modal viewer and lets the test fill its search fields. It
 * then reads the grid's DataTable before clicking Cancelar, so each assertion sees the rows shown
 * at that moment. The _Marca suffix and the id-range filters keep rows left by other tests out of
 * the comparisons. Tests in the assembly run one at a time, so ids inserted between two of a
 * test's own rows belong to that test.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PGNucleo.Clases.Areas.PGBuscador;
using Xunit;

namespace Modulo_Localizacion.Tests
{
    public class PruebasInformes
    {
        /// <summary>
        /// Eight hex characters from a fresh Guid, appended to every name and serial so that name
        /// filters match only rows created by this test instance.
        /// </summary>
        private readonly string _Marca = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Adds a person named with the suffix, e.g. "Ana" + " " + _Marca, in the worker table when
        /// trabajador is true and in the client table otherwise, and returns the new id.
        /// </summary>
        private int Persona(string nombre, bool trabajador = false) => Datos.Persona(nombre + " " + _Marca, trabajador ? "TRA_Trabajador" : "CLI_Cliente");

        /// <summary>
        /// The serial gets the suffix with no space, so "G-" + _Marca is the exact serial searched
        /// for later.
        /// </summary>
        private int Recurso(string nserie, string descripcion = null) => Datos.Recurso(nserie + _Marca, null, descripcion);

        /// <summary>
        /// Convert.ToString turns boolean cells into "True" or "False", the form the EsCliente
        /// assertion compares against.
        /// </summary>
        private static string[] Columna(DataTable filas, string columna) => filas.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[columna])).ToArray();

        private static int[] Ids(DataTable filas) => filas.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).ToArray();

        [Fact]
        public void ElInformeDeLocalizacionesBuscaPorNombre()
        {
            int ana = Persona("Ana"), luis = Persona("Luis");
            int a = Datos.Localizar(DateTime.Now.AddMinutes(-2), ana, null, null), l = Datos.Localizar(DateTime.Now.AddMinutes(-1), luis, null, null);
            // The fill runs inside the open dialog before Cancelar is clicked, so the captured
            // table holds the results after the search.
            DataTable filas = Ui.Informe("Informe de localizaciones", () => new Accion_InformeLocalizaciones().EjecutarAccion(null, null), d =>
            {
                // Lower-case "ana" still has to find "Ana …", so the name filter is expected to
                // ignore case; Luis's row must not appear.
                Ui.Buscar<TextBox>(d, "Nombre").Text = "ana " + _Marca;
                Ui.Buscar<Button>(d, "Buscar").PerformClick();
            });
            Assert.Equal(new[] { a }, Ids(filas));
        }

        [Fact]
        public void LaSituacionActualMuestraLaUltimaLocalizacionDeCadaElemento()
        {
            int eva = Persona("Eva"), silla = Recurso("S-");
            int primera = Datos.Localizar(DateTime.Now.AddMinutes(-9), eva, null, null);
            int ultimaEva = Datos.Localizar(DateTime.Now.AddMinutes(-3), eva, null, null);
            Datos.Localizar(DateTime.Now.AddMinutes(-8), null, silla, null);
            int ultimaSilla = Datos.Localizar(DateTime.Now.AddMinutes(-4), null, silla, null);
            DataTable filas = Ui.Informe("Situación actual", () => new Accion_InformeSituacionActual().EjecutarAccion(null, null));
            // Keeps only ids from this test's four inserts. Of each element's two fixes only the
            // later one may remain, and the older ones from 9 and 8 minutes ago must be absent.
            Assert.Equal(new[] { ultimaEva, ultimaSilla }, Ids(filas).Where(id => id >= primera && id <= ultimaSilla));
        }

        [Fact]
        public void LosInformesDeUnPerfilListanSoloSusPersonasYRecursos()
        {
            int perfil = Datos.Id("INSERT INTO LOC_Perfil (Nombre) VALUES ('Residentes')"), otro = Datos.Id("INSERT INTO LOC_Perfil (Nombre) VALUES ('Visitas')");
            int bea = Persona("Bea"), carlos = Persona("Carlos", true), dario = Persona("Darío");
            int andador = Recurso("A-"), otroAndador = Recurso("B-");
            foreach (var fila in new[] { new[] { bea, perfil }, new[] { carlos, perfil }, new[] { dario, otro } })
                Datos.Valor("INSERT INTO LOC_Perfil_Persona (IDPersona, IDPerfil) VALUES (@p0, @p1)", fila[0], fila[1]);
            Datos.Valor("INSERT INTO LOC_Perfil_Recurso (IDRecurso, IDPerfil) VALUES (@p0, @p1), (@p2, @p3)", andador, perfil, otroAndador, otro);

            // The profile id goes in as the action's first argument. The report must list Bea and
            // Carlos but not Darío, who belongs to the other profile.
            DataTable personas = Ui.Informe("Personas asociadas al perfil", () => new Accion_PersonasAsociadasPerfil().EjecutarAccion(perfil, null));
            Assert.Equal(new[] { "Bea " + _Marca, "Carlos " + _Marca }, Columna(personas, "NombreCompleto"));
            // Bea is a client and Carlos a worker, matching the tables chosen by Persona.
            Assert.Equal(new[] { "True", "False" }, Columna(personas, "EsCliente"));
            DataTable recursos = Ui.Informe("Recursos asociados al perfil", () => new Accion_RecursosAsociadasPerfil().EjecutarAccion(perfil, null));
            // Only the resource linked to this profile is listed, because B- is linked to the
            // other one.
            Assert.Equal(new[] { "A-" + _Marca }, Columna(recursos, "NSerie"));
        }

        [Fact]
        public void CadaCampoDeBusquedaFiltraYElVacioNo()
        {
            int zona = Datos.Zona("Gimnasio " + _Marca);
            int pepe = Persona("Pepe"), rosa = Persona("Rosa", true), grua = Recurso("G-", "Grúa de techo");
            // Midnight of yesterday. The fixes below fall 10, 11, 12 and 13 hours after it, and
            // antiguo falls five days earlier.
            DateTime ayer = DateTime.Today.AddDays(-1);
            int dentro = Datos.Localizar(ayer.AddHours(10), pepe, null, zona), fuera = Datos.Localizar(ayer.AddHours(11), pepe, null, null);
            int trabajador = Datos.Localizar(ayer.AddHours(12), rosa, null, zona), recurso = Datos.Localizar(ayer.AddHours(13), null, grua, zona);
            int antiguo = Datos.Localizar(ayer.AddDays(-5), pepe, null, zona);

            PGConfigBuscador config = Modulo_Localizacion.BuscadorLocalizaciones;
            // Limits results to this test's ids: dentro is inserted first and antiguo last.
            Func<int[]> buscar = () => Ids(config.Buscar()).Where(id => id >= dentro && id <= antiguo).ToArray();
            // Results come newest first, not by id. Antiguo has the highest id but the oldest
            // date, so it ends the list.
            Assert.Equal(new[] { recurso, trabajador, fuera, dentro, antiguo }, buscar());

            var zonaCampo = config.CamposBusqueda.Single(c => c.Campo == "Zona");
            // Upper-case text must still match the zone. Fuera has no zone and drops out.
            zonaCampo.Editor.Text = "GIMNASIO " + _Marca;
            Assert.Equal(new[] { recurso, trabajador, dentro, antiguo }, buscar());
            // Clearing the text has to remove the filter again, or the next assertions would still
            // exclude fuera.
            zonaCampo.Editor.Text = "";

            // A resource with a description is found by its serial number too.
            var nombre = config.CamposBusqueda.Single(c => c.Campo == "Nombre");
            nombre.Editor.Text = "G-" + _Marca;
            Assert.Equal(new[] { recurso }, buscar());
            nombre.Editor.Text = "";

            var dentroCampo = (ComboBox)config.CamposBusqueda.Single(c => c.Campo == "Dentro").Editor;
            // No keeps only the fix without a zone, and Si keeps the four that have one.
            dentroCampo.SelectedItem = PGCampoBusqueda_SiNo.No;
            Assert.Equal(new[] { fuera }, buscar());
            dentroCampo.SelectedItem = PGCampoBusqueda_SiNo.Si;
            Assert.Equal(new[] { recurso, trabajador, dentro, antiguo }, buscar());
            dentroCampo.SelectedItem = "";

            var fecha = (PGCampoBusqueda_RangoFecha)config.CamposBusqueda.Single(c => c.Campo == "Fecha");
            // Only checked bounds filter. Desde at yesterday's midnight drops antiguo, which is
            // dated six days ago.
            fecha.Desde.Value = ayer;
            fecha.Desde.Checked = true;
            Assert.Equal(new[] { recurso, trabajador, fuera, dentro }, buscar());
            // With only Hasta set three days before ayer, antiguo alone is early enough, because
            // it is five days before ayer.
            fecha.Hasta.Value = ayer.AddDays(-3);
            fecha.Hasta.Checked = true;
            fecha.Desde.Checked = false;
            Assert.Equal(new[] { antiguo }, buscar());
            fecha.Hasta.Checked = false;

            var tipo = (ComboBox)config.CamposBusqueda.Single(c => c.Campo == "IDTipo").Editor;
            // The assertions expect value 3 to leave only the crane's fix and value 2 to leave
            // only Rosa's.
            tipo.SelectedValue = 3;
            Assert.Equal(new[] { recurso }, buscar());
            tipo.SelectedValue = 2;
            Assert.Equal(new[] { trabajador }, buscar());
        }
    }
}
