/*
 * Checks what the host reads from Modulo_Localizacion: its identifiers and name, its two sections
 * and their forms, and the search fields of its single report view. It also checks the action
 * classes found by reflection with the section each attaches to, the manual file name per culture,
 * and the licence settings. The assembly attribute below makes the tests run one at a time, which
 * the id-range filters in the other test classes rely on.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using PGNucleo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Modulo_Localizacion.Tests
{
    public class PruebasModulo
    {
        [Fact]
        public void ElHostLeeElModuloSusApartadosVistasYAcciones()
        {
            var modulo = new Modulo_Localizacion();

            Assert.Equal(new[] { 12000, 4, 2 }, new[] { modulo.ID, modulo.IDSeccion, modulo.Posicion });
            Assert.Equal("Localización", modulo.Nombre);
            Assert.Equal(new[] { "12001 FMonitorLocalizacion", "12002 FPerfilLocalizacion" },
                modulo.Apartados.Select(a => a.ID + " " + a.ClaseFormulario.Name));
            PGVistaInforme vista = modulo.VistasInforme.Single();
            Assert.Equal(12001, vista.ID);
            Assert.Equal(new[] { "Fecha", "Nombre", "Zona", "Dentro", "IDTipo" }, vista.ConfigBuscador.CamposBusqueda.Select(c => c.Campo));

            // Each concrete subclass of PGAccionApartado is built through its parameterless
            // constructor, and its name is grouped by IDApartado. Names are sorted before
            // comparing because GetTypes gives no set order.
            var acciones = typeof(Modulo_Localizacion).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(PGAccionApartado)) && !t.IsAbstract)
                .Select(t => (PGAccionApartado)System.Activator.CreateInstance(t))
                .ToLookup(a => a.IDApartado, a => a.GetType().Name);
            Assert.Equal(new[] { "Accion_GestionLocalizacionCliente" }, acciones[3001]);
            Assert.Equal(new[] { "Accion_AsignarTagLocalizacion", "Accion_GestionLocalizacionRecurso" }, acciones[5002].OrderBy(n => n));
            Assert.Equal(new[] { "Accion_InformeLocalizaciones", "Accion_InformeSituacionActual" }, acciones[12001].OrderBy(n => n));
            Assert.Equal(new[] { "Accion_PersonasAsociadasPerfil", "Accion_RecursosAsociadasPerfil" }, acciones[12002].OrderBy(n => n));

            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Select is lazy, so each culture switch happens while Assert.Equal enumerates,
                // still inside the try.
                Assert.Equal(new[] { "Chapitre.Localisation.pdf", "Chapter.Location.pdf", "Capitulo.Localizacion.pdf" },
                    new[] { "fr-FR", "en-GB", "es-ES" }.Select(c =>
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(c);
                        return modulo.NombreFicheroManual;
                    }));
            }
            finally
            {
                // Restores the thread culture even when the assertion fails, so later tests don't
                // run under the last culture set.
                Thread.CurrentThread.CurrentCulture = cultura;
            }
            Assert.True(modulo.RequiereLicencia);
            Assert.Equal(new[] { 22000 }, modulo.ModulosCompañerosDeLicencia);
        }
    }
}
