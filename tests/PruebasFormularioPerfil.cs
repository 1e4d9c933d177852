/*
 * Drives the profile window FPerfilLocalizacion as a user would. The tests fill its text boxes,
 * check worker groups, add zones through the zone search and the management panels' tool strips,
 * edit grid cells, then save. The result is read back from a reopened window or from the
 * LOC_Perfil tables. Abrir opens a new or a saved profile, and Pulsar, AñadirZonas and Elegir are
 * the steps the tests combine. Together they cover a full save and reload, a zone moving between
 * _GridZonasNoPermitidas and _GridZonasObligatorias, the clean-up of the time column, and the
 * layout of an individual profile.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Modulo_Localizacion.Apartado_PerfilLocalizacion;
using PGNucleo;
using Xunit;

namespace Modulo_Localizacion.Tests
{
    public class PruebasFormularioPerfil
    {
        private static FPerfilLocalizacion Abrir(int? id = null)
        {
            var ventana = new FPerfilLocalizacion();
            // With an id, Cargar is hooked to Load, so it runs during Show rather than after it.
            if (id != null)
                ventana.Load += (s, e) => ventana.Cargar(id.Value);
            ventana.Show();
            Ui.Esperar(() => ventana.Entidad.ID != null);
            return ventana;
        }

        /// <summary>
        /// The item is looked up by Name in the first ToolStrip that is a direct child of the given
        /// control; a wrong name gives null and then a NullReferenceException.
        /// </summary>
        private static void Pulsar(Control panel, string boton) =>
            panel.Controls.OfType<ToolStrip>().First().Items[boton].PerformClick();

        private static void AñadirZonas(FPerfilLocalizacion ventana, string panel, params string[] zonas)
        {
            // The zone search answer is set up before Nuevo is pressed on the named panel; several
            // names select several zones in one search.
            Ui.Responder("Buscador de zonas", "Aceptar", d => Ui.Seleccionar(d, "Zona", zonas));
            Pulsar(Ui.Campo<PGControlPanelGestion>(ventana, panel), "Nuevo");
        }

        private static DataGridView Grid(FPerfilLocalizacion ventana, string nombre) => Ui.Campo<DataGridView>(ventana, nombre);

        /// <summary>Chooses a calendar in the row's combo cell, leaving the edit pending.</summary>
        private static void Elegir(DataGridView grid, int fila, string calendario)
        {
            // The grid indexer takes the column first, then the row.
            grid.CurrentCell = grid[grid.Columns.OfType<DataGridViewComboBoxColumn>().First().Index, fila];
            grid.BeginEdit(true);
            // EditingControl exists only after BeginEdit, and nothing here commits the choice, so
            // the saved calendars depend on Guardar ending the pending edit.
            var combo = (ComboBox)grid.EditingControl;
            combo.SelectedIndex = combo.FindStringExact(calendario);
        }

        /// <summary>
        /// Column 1 holds the zone name, and sorting makes the check independent of row order:
        /// Patio then Capilla reads as Capilla, Patio.
        /// </summary>
        private static string[] Zonas(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).OrderBy(z => z).ToArray();

        [Fact]
        public void ElFormularioCreaUnPerfilQueSeLeeDespues()
        {
            Datos.Zona("Patio"); Datos.Zona("Capilla"); Datos.Zona("Sótano");
            string grupo = "Celadores " + Guid.NewGuid();
            Datos.Id("INSERT INTO TRA_GrupoTrabajador (Nombre) VALUES (@p0)", grupo);
            string calendario = "Turno " + Guid.NewGuid(), otro = "Noche " + Guid.NewGuid();
            int idCalendario = Datos.Id("INSERT INTO PAC_Calendario (Nombre) VALUES (@p0)", calendario), idOtro = Datos.Id("INSERT INTO PAC_Calendario (Nombre) VALUES (@p0)", otro);
            int id;
            using (var ventana = Abrir())
            {
                // The first two text boxes among the direct children of _GCPerfil, in the order of
                // the Controls collection, take the name and the description.
                var textos = Ui.Campo<GestorClase>(ventana, "_GCPerfil").Controls.OfType<TextBox>().ToList();
                textos[0].Text = "Visitas";
                textos[1].Text = "Perfil de las visitas";
                var grupos = Ui.Campo<KryptonCheckedListBox>(ventana, "_LBAcompañantes");
                grupos.SetItemChecked(grupos.Items.IndexOf(grupo), true);
                AñadirZonas(ventana, "_PanelGestionZonasObligatorias", "Patio", "Capilla");
                AñadirZonas(ventana, "_PanelGestionZonasNoPermitidas", "Sótano");
                // Column 3 of the first row of _GridZonasNoPermitidas holds the time checked after
                // reopening; in _GridZonasObligatorias, column 3 holds the calendar ID instead.
                Grid(ventana, "_GridZonasNoPermitidas")[3, 0].Value = 12;
                Elegir(Grid(ventana, "_GridZonasNoPermitidas"), 0, calendario);
                Elegir(Grid(ventana, "_GridZonasObligatorias"), 0, calendario);
                Assert.True(ventana.Guardar());
                id = ventana.Entidad.ID.Value;
                ventana.Close();
            }
            using (var ventana = Abrir(id))
            {
                Assert.Equal("Visitas", Ui.Campo<GestorClase>(ventana, "_GCPerfil").Controls.OfType<TextBox>().First().Text);
                Assert.Equal(new[] { "Capilla", "Patio" }, Zonas(Grid(ventana, "_GridZonasObligatorias")));
                Assert.Equal(12, Grid(ventana, "_GridZonasNoPermitidas")[3, 0].Value);
                // Only row 0 of _GridZonasObligatorias got the calendar, so Contains is used
                // instead of comparing the whole column.
                Assert.Contains(idCalendario, Grid(ventana, "_GridZonasObligatorias").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
                var grupos = Ui.Campo<KryptonCheckedListBox>(ventana, "_LBAcompañantes");
                Assert.Equal(new object[] { grupo }, grupos.CheckedItems.Cast<object>());

                // A group added meanwhile is listed after Actualizar, each check still on its own group.
                string nuevo = "Auxiliares " + Guid.NewGuid();
                Datos.Id("INSERT INTO TRA_GrupoTrabajador (Nombre) VALUES (@p0)", nuevo);
                // Checked items are compared by group name, not by index, so the check holds even
                // if the new group is listed before the old one.
                Pulsar(ventana, "_BotonActualizar");
                Assert.Equal(new object[] { grupo }, grupos.CheckedItems.Cast<object>());
                grupos.SetItemChecked(grupos.Items.IndexOf(nuevo), true);

                DataGridView obligatorias = Grid(ventana, "_GridZonasObligatorias");
                // The row is found by its calendar ID because the reloaded row order need not
                // match the order in which the zones were added.
                Elegir(obligatorias, obligatorias.Rows.Cast<DataGridViewRow>().First(r => idCalendario.Equals(r.Cells[3].Value)).Index, otro);
                // An empty text is expected to leave the _GridZonasNoPermitidas zone without a
                // calendar, which is read back as "-".
                Elegir(Grid(ventana, "_GridZonasNoPermitidas"), 0, "");
                Assert.True(ventana.Guardar());
                // NULL calendars show as "-" and sort last, since PostgreSQL puts NULLs after
                // other values in ascending order; with idOtro 57, Permitida true reads "57,-".
                Func<bool, object> calendarios = permitida => Datos.Valor("SELECT string_agg(COALESCE(IDCalendario::text, '-'), ',' ORDER BY IDCalendario) FROM LOC_Perfil_Zona WHERE IDPerfil = @p0 AND Permitida = @p1", id, permitida);
                Assert.Equal(new object[] { idOtro + ",-", "-" }, new[] { calendarios(true), calendarios(false) });
                // Names are aggregated in order, so the group starting "Auxiliares" comes before
                // the one starting "Celadores".
                Assert.Equal(nuevo + "," + grupo, Datos.Valor("SELECT string_agg(g.Nombre, ',' ORDER BY g.Nombre) FROM LOC_Perfil_GrupoAcompañante pg JOIN TRA_GrupoTrabajador g ON g.ID = pg.IDGrupoTrabajador WHERE pg.IDPerfil = @p0", id));
                // The same grid object is checked after Nuevo, so the window must empty that grid
                // in place.
                ventana.Nuevo();
                Assert.Empty(Zonas(obligatorias));
                ventana.Close();
            }
        }
    
        [Fact]
        public void UnaZonaPasaDeListaTrasLaPreguntaSeQuitaYSeVuelveAAñadir()
        {
            string zona = "Lavandería " + Guid.NewGuid();
            Datos.Zona(zona);
            using (var ventana = Abrir())
            {
                Ui.Campo<GestorClase>(ventana, "_GCPerfil").Controls.OfType<TextBox>().First().Text = "Lavandería";
                AñadirZonas(ventana, "_PanelGestionZonasNoPermitidas", zona);
                // Adding a zone that is already in _GridZonasNoPermitidas to the other list raises
                // a question titled with the zone's name; accepting it moves the zone.
                Ui.Responder(zona, "Aceptar");
                AñadirZonas(ventana, "_PanelGestionZonasObligatorias", zona);
                Assert.Equal(new[] { zona }, Zonas(Grid(ventana, "_GridZonasObligatorias")));
                Assert.Empty(Zonas(Grid(ventana, "_GridZonasNoPermitidas")));

                Assert.True(ventana.Guardar());

                // Counts every LOC_Perfil_Zona row of the saved profile, for both lists together.
                Func<int> filas = () => Datos.Cuenta("SELECT COUNT(*) FROM LOC_Perfil_Zona WHERE IDPerfil = @p0", ventana.Entidad.ID.Value);
                Grid(ventana, "_GridZonasObligatorias").Rows[0].Selected = true;
                Pulsar(Ui.Campo<PGControlPanelGestion>(ventana, "_PanelGestionZonasObligatorias"), "Eliminar");
                AñadirZonas(ventana, "_PanelGestionZonasObligatorias", zona);
                Assert.True(ventana.Guardar());
                // Removing and re-adding the same zone before one save must leave a single row,
                // not a duplicate.
                Assert.Equal(1, filas());
                Grid(ventana, "_GridZonasObligatorias").Rows[0].Selected = true;
                Pulsar(Ui.Campo<PGControlPanelGestion>(ventana, "_PanelGestionZonasObligatorias"), "Eliminar");
                Assert.True(ventana.Guardar());
                Assert.Equal(0, filas());
                ventana.Close();
            }
        }

        [Fact]
        public void ElTiempoNegativoOQueNoEsNumeroPasaACero()
        {
            string zona = "Azotea " + Guid.NewGuid();
            Datos.Zona(zona);
            using (var ventana = Abrir())
            {
                AñadirZonas(ventana, "_PanelGestionZonasNoPermitidas", zona);
                DataGridView grid = Grid(ventana, "_GridZonasNoPermitidas");
                // Select is lazy, so each edit runs while Assert.Equal walks the sequence, in the
                // order 7, diez, -5. Text that is not a number and a negative number both end up
                // as 0.
                Assert.Equal(new object[] { 7, 0, 0 }, new[] { "7", "diez", "-5" }.Select(texto =>
                {
                    grid.CurrentCell = grid[3, 0];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = texto;
                    grid.EndEdit();
                    return grid[3, 0].Value;
                }));
                ventana.Close();
            }
        }

        [Fact]
        public void UnPerfilIndividualSeAbreSinSuPrimeraPagina()
        {
            int id = Datos.Id("INSERT INTO LOC_Perfil (Nombre, EsIndividual) VALUES ('Individual de Ana', true)");
            using (var ventana = Abrir(id))
            {
                // The first category's selector button is hidden, and the second category is
                // selected from the start.
                Assert.False(ventana.Categorias[0].Pagina.Visible);
                Assert.Same(ventana.Categorias[1], ventana.CategoriaSeleccionada);
                ventana.Close();
            }
        }
    }
}
