/*
 * Checks the actions that give a person or a resource a localization profile, and a resource a
 * localization tag, by choosing values in their dialogs and reading the resulting rows back
 * through Datos. Each test creates its own rows under unique names. It then runs the action on the
 * same item several times and asserts the link after each run: assigned, changed, then removed.
 * The last test empties the choices the actions can offer, checks that nothing is written, and
 * restores the data in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PGNucleo;
using Xunit;

namespace Modulo_Localizacion.Tests
{
    public class PruebasAcciones
    {
        private const string TituloPerfil = "perfil de localización", TituloTag = "Tag de localizacion de bienes";

        /// <summary>
        /// Each call adds a profile; the tests pass a Guid-suffixed name so the exact-text match in
        /// the combo can only find this run's profile.
        /// </summary>
        private static int Perfil(string nombre) => Datos.Id("INSERT INTO LOC_Perfil (Nombre) VALUES (@p0)", nombre);

        /// <summary>Runs the profile action, choosing the profile by name in its dialog, and accepts.</summary>
        private static void ElegirPerfil(PGAccionApartado accion, int id, string perfil)
        {
            Ui.Responder(TituloPerfil, "Aceptar", d =>
            {
                // The combo is searched through every nested control of the dialog.
                // FindStringExact gives -1 when no item has exactly that text, and that index
                // leaves the combo with nothing selected.
                var combo = d.Controls.Find("_CBPerfil", true).OfType<ComboBox>().First();
                Ui.Esperar(() => combo.Items.Count > 0);
                combo.SelectedIndex = combo.FindStringExact(perfil);
            });
            accion.EjecutarAccion(id, null);
        }

        [Fact]
        public void ElPerfilDeUnClienteSeAsignaCambiaYQuita()
        {
            string residentes = "Residentes " + Guid.NewGuid(), visitas = "Visitas " + Guid.NewGuid();
            int idResidentes = Perfil(residentes), idVisitas = Perfil(visitas);
            int persona = Datos.Id("INSERT INTO PAC_Persona (NombreCompleto) VALUES ('Lola Pons')");
            // Datos.Valor gives null only when there is no link row, so a row left behind with a
            // NULL IDPerfil would come back as DBNull and fail Assert.Null.
            Func<object> perfilDe = () => Datos.Valor("SELECT IDPerfil FROM LOC_Perfil_Persona WHERE IDPersona = @p0", persona);

            ElegirPerfil(new Accion_GestionLocalizacionCliente(), persona, residentes);
            Assert.Equal(idResidentes, perfilDe());
            // The second run must leave the visitas profile as the one read back, so the earlier
            // choice is replaced rather than kept.
            ElegirPerfil(new Accion_GestionLocalizacionCliente(), persona, visitas);
            Assert.Equal(idVisitas, perfilDe());
            // The none entry must remove the person's link row altogether.
            ElegirPerfil(new Accion_GestionLocalizacionCliente(), persona, "(Ninguno seleccionado)");
            Assert.Null(perfilDe());
        }

        [Fact]
        public void ElPerfilDeUnRecursoSeAsignaYQuita()
        {
            string perfil = "Equipos " + Guid.NewGuid();
            int idPerfil = Perfil(perfil), grua = Datos.Recurso("GR-1");
            Func<object> perfilDe = () => Datos.Valor("SELECT IDPerfil FROM LOC_Perfil_Recurso WHERE IDRecurso = @p0", grua);

            ElegirPerfil(new Accion_GestionLocalizacionRecurso(), grua, perfil);
            Assert.Equal(idPerfil, perfilDe());
            ElegirPerfil(new Accion_GestionLocalizacionRecurso(), grua, "(Ninguno seleccionado)");
            Assert.Null(perfilDe());
        }

        [Fact]
        public void ElTagDeUnRecursoSeAsignaCambiaYQuita()
        {
            string marca = Guid.NewGuid().ToString("N").Substring(0, 6);
            int silla = Datos.Recurso("SI-" + marca);
            // Both tags are resources of type -100, the type the last test moves aside so that no
            // tag is left to choose.
            int tag1 = Datos.Recurso("T1-" + marca, -100), tag2 = Datos.Recurso("T2-" + marca, -100);
            // An assigned tag is read back as a resource whose IDRecursoPadre is the chair; the
            // chair's ID is concatenated into the SQL.
            Func<int[]> tagsDe = () => BD.BDDataContext.Consultar("SELECT ID FROM REC_Recurso WHERE IDRecursoPadre = " + silla).Rows
                .Cast<System.Data.DataRow>().Select(r => (int)r[0]).ToArray();
            // With null, the callback presses Quitar. Otherwise it picks the tag by serial in the
            // tag search dialog, presses the field button and checks that the button now shows
            // that serial.
            Action<string> elegir = nserie => Ui.Responder(TituloTag, "Aceptar", d =>
            {
                if (nserie == null)
                    Ui.Buscar<Button>(d, "Quitar").PerformClick();
                else
                {
                    Ui.Responder("Buscador de tags de localización de bienes", "Aceptar", b => Ui.Seleccionar(b, "NSerie", nserie));
                    Ui.Buscar<Button>(d, "CampoBoton").PerformClick();
                    Assert.Equal(nserie, Ui.Buscar<Button>(d, "CampoBoton").Text);
                }
            });

            elegir("T1-" + marca);
            new Accion_AsignarTagLocalizacion().EjecutarAccion(silla, null);
            // Changing the tag must release the first one, so the chair has exactly one child
            // after each assignment.
            Assert.Equal(new[] { tag1 }, tagsDe());
            elegir("T2-" + marca);
            new Accion_AsignarTagLocalizacion().EjecutarAccion(silla, null);
            Assert.Equal(new[] { tag2 }, tagsDe());
            elegir(null);
            new Accion_AsignarTagLocalizacion().EjecutarAccion(silla, null);
            Assert.Empty(tagsDe());
        }

        [Fact]
        public void SinTagsNiPerfilesLasAccionesAvisanYNoCambianNada()
        {
            int silla = Datos.Recurso("SI-0");
            int persona = Datos.Id("INSERT INTO PAC_Persona (NombreCompleto) VALUES ('Juan Gil')");
            // Moves every resource of type -100 to a new type and keeps their IDs. The appended 0
            // keeps the IN list in the finally block from being empty: no rows gives "0", and IDs
            // 5 and 8 give "5,8,0".
            string ocultos = string.Join(",", BD.BDDataContext.Consultar("UPDATE REC_Recurso SET IDTipoRecurso = @p0 WHERE IDTipoRecurso = -100 RETURNING ID",
                new[] { new System.Collections.Generic.KeyValuePair<string, object>("p0", Datos.TipoRecurso("Apartado")) })
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0]).Concat(new object[] { 0 }));
            // In the same way, every non-individual profile is marked individual, leaving no
            // profile to offer for a person.
            string individuales = string.Join(",", BD.BDDataContext.Consultar("UPDATE LOC_Perfil SET EsIndividual = true WHERE NOT EsIndividual RETURNING ID")
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0]).Concat(new object[] { 0 }));
            try
            {
                // Only the notice is accepted, and the action must then add no child to the chair.
                Ui.Responder("Tag de Localización de Bienes", "Aceptar");
                new Accion_AsignarTagLocalizacion().EjecutarAccion(silla, null);
                Assert.Equal(0, Datos.Cuenta("SELECT COUNT(*) FROM REC_Recurso WHERE IDRecursoPadre = @p0", silla));

                // The profile dialog is expected to carry the no-profiles notice in its header
                // description.
                Ui.Responder(TituloPerfil, "Aceptar", d => Assert.StartsWith("No existen perfiles de localización", d.Controls.OfType<ComponentFactory.Krypton.Toolkit.KryptonHeader>().First().Values.Description));
                new Accion_GestionLocalizacionCliente().EjecutarAccion(persona, null);
                Assert.Equal(0, Datos.Cuenta("SELECT COUNT(*) FROM LOC_Perfil_Persona WHERE IDPersona = @p0", persona));
            }
            finally
            {
                // Runs even when an assertion fails, so later tests again see the type -100
                // resources and the non-individual profiles.
                Datos.Valor("UPDATE REC_Recurso SET IDTipoRecurso = -100 WHERE ID IN (" + ocultos + ")");
                Datos.Valor("UPDATE LOC_Perfil SET EsIndividual = false WHERE ID IN (" + individuales + ")");
            }
        }
    }
}
