/*
 * Edits a localization profile through one form with three category pages. The first page holds
 * the name and description, edited by _GCPerfil, and a checked list of companion groups. The
 * second and third pages show the profile's zones, split by the Permitida flag: permitted zones in
 * the obligatory grid (next to the maximum time allowed outside them) and non-permitted zones in
 * the other grid. ActualizarTablas must run before EscribirDatosEnControles, because the combo
 * columns and the group list box are indexed against the lists it loads. EscribirDatosEnControles
 * pushes the entity into the controls and LeerDatosDeControles copies edits back. The add and
 * delete buttons change the entity's zone collection and queue inserts or deletes on the entity's
 * DC.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo;
using BD;
using PGNucleo.Controles;
using PAComun;

namespace Modulo_Localizacion.Apartado_PerfilLocalizacion
{
    public partial class FPerfilLocalizacion : PGNucleo.PGVentanaEntidad, PGIFormularioEntidad
    {
        #region | Privadas |

        /// <summary>
        /// Cast with "as", so this is null when Entidad is not an Entidad_PerfilLocalizacion, and
        /// every member access through it would then throw.
        /// </summary>
        private Entidad_PerfilLocalizacion MiEntidad
        {
            get { return (Entidad as Entidad_PerfilLocalizacion); }
        }
        /// <summary>
        /// Calendars sorted by name, with one empty PAC_Calendario at index 0 that acts as the "no
        /// calendar" choice; both grids' calendar combo columns share this list as their
        /// DataSource.
        /// </summary>
        List<PAC_Calendario> _BDCalendarios;
        /// <summary>
        /// Index i of this list matches item i of _LBAcompañantes, because the list box is filled
        /// from it in the same order; writing and reading the check marks depend on that pairing.
        /// </summary>
        List<TRA_GrupoTrabajador> _Grupos;

        #endregion //Privadas

        #region | PGVentana |

        public FPerfilLocalizacion()
        {
            // The designer controls are only built when PGVentana.InicializarComponentes is set;
            // otherwise every designer field stays null.
            if (PGVentana.InicializarComponentes)
                InitializeComponent();

        }
        private void FPerfilLocalizacion_Load(object sender, EventArgs e)
        {
            // Loads calendars and groups before the group names are added, so the list box order
            // follows _Grupos.
            ActualizarTablas();

            foreach (var item in _Grupos)
            {
                _LBAcompañantes.Items.Add(item.Nombre);
            }
        }

        private void ActualizarTablas()
        {
            
            _BDCalendarios = MiEntidad.DC.PAC_Calendarios.OrderBy( c => c.Nombre ).ToList();
            // The inserted blank entry gives the combo cells a selectable empty value;
            // LeerDatosDeControles turns a value of 0 or null back into no calendar.
            _BDCalendarios.Insert(0, new PAC_Calendario());
            _Grupos = MiEntidad.DC.TRA_GrupoTrabajadors.OrderBy( g => g.Nombre ).ToList();
       
            // Rellenamos los combos en las DataGridView
            this._GridZonasNoPermitidas_ColCalendario.DisplayMember = "Nombre";
            this._GridZonasNoPermitidas_ColCalendario.ValueMember = "ID";
            // DisplayMember and ValueMember are set before DataSource so the combo binds by ID and
            // shows Nombre from the start.
            this._GridZonasNoPermitidas_ColCalendario.DataSource = _BDCalendarios;

            this._GridZonasObligatorias_Calendario.DisplayMember = "Nombre";
            this._GridZonasObligatorias_Calendario.ValueMember = "ID";
            this._GridZonasObligatorias_Calendario.DataSource = _BDCalendarios;
            
        }

        #endregion

        #region | IFormularioEntidad |

        public Type ClaseEntidad
        {
            get { return typeof(Entidad_PerfilLocalizacion); }
        }

        public void EscribirDatosEnControles()
        {
            // An individual profile hides the first page; if that page was selected, selection
            // moves to the second page so a hidden page is not left active.
            if (MiEntidad._PerfilBD.EsIndividual)
            {
                Categorias[0].Pagina.Visible = false;
                if (CategoriaSeleccionada == Categorias[0])
                    CategoriaSeleccionada = Categorias[1];
            }
            else
                Categorias[0].Pagina.Visible = true;

            _GCPerfil.Objeto = MiEntidad._PerfilBD;
            _GCPerfil.EscribirDatosEnControles();
            _GCPerfilZonasObligatorias.Objeto = MiEntidad._PerfilBD;
            _GCPerfilZonasObligatorias.EscribirDatosEnControles();

            // Each grid is cleared before refilling, so calling this again (after adds, moves or
            // Actualizar) does not duplicate rows.
            _GridZonasObligatorias.Rows.Clear();
            foreach (var item in MiEntidad._PerfilBD.LOC_Perfil_Zonas.Where(z => z.Permitida))
            {
                CrearNuevaRowZonaObligatoria(item);
            }
            _GridZonasNoPermitidas.Rows.Clear();
            foreach (var item in MiEntidad._PerfilBD.LOC_Perfil_Zonas.Where(z => !z.Permitida))
            {
                CrearNuevaRowZonaNoPermitida(item);
            }
            // The grids are made editable here, then columns are locked one by one: in the
            // non-permitted grid only the time and calendar columns stay editable; in the
            // obligatory grid only the calendar column does.
            _GridZonasNoPermitidas.ReadOnly = false;
            _GridZonasNoPermitidas_ColZona.ReadOnly = true;
            _GridZonasNoPermitidas_ColTipo.ReadOnly = true;
            _GridZonasNoPermitidas_ColTiempo.ReadOnly = false;
            _GridZonasNoPermitidas_ColCalendario.ReadOnly = false;

            _GridZonasObligatorias.ReadOnly = false;
            _GridZonasObligatorias_Zona.ReadOnly = true;
            _GridZonasObligatorias_Tipo.ReadOnly = true;
            _GridZonasObligatorias_Calendario.ReadOnly = false;

            for (int i = 0; i < _Grupos.Count; i++)
            {
                var grupo = _Grupos[i];
                // Checks item i when the profile already links _Grupos[i] by IDGrupoTrabajador.
                _LBAcompañantes.SetItemChecked( i, MiEntidad._PerfilBD.LOC_Perfil_GrupoAcompañAntes.Any(gr => gr.IDGrupoTrabajador == grupo.ID));
            }




        }
    
        private void CrearNuevaRowZonaObligatoria(LOC_Perfil_Zona bdPerfilZona)
        {
            // Adds an empty row and fills it by column index; the hidden ID column keeps IDZona so
            // later reads and deletes can find the entity again.
            int indiceRow = _GridZonasObligatorias.Rows.Add();
            _GridZonasObligatorias[_GridZonasObligatorias_IDZona.Index, indiceRow].Value = bdPerfilZona.IDZona;
            // Reads the zone name and zone type name through the PLA_Zona and PLA_TipoZona
            // navigations of the profile zone.
            _GridZonasObligatorias[_GridZonasObligatorias_Zona.Index, indiceRow].Value = bdPerfilZona.PLA_Zona.Nombre;
            _GridZonasObligatorias[_GridZonasObligatorias_Tipo.Index, indiceRow].Value = bdPerfilZona.PLA_Zona.PLA_TipoZona.Nombre ;
            _GridZonasObligatorias[_GridZonasObligatorias_Calendario.Index, indiceRow].Value = bdPerfilZona.IDCalendario;
        }
        private void CrearNuevaRowZonaNoPermitida(LOC_Perfil_Zona bdPerfilZona)
        {
            int indiceRow = _GridZonasNoPermitidas.Rows.Add();
            _GridZonasNoPermitidas[_GridZonasNoPermitidas_ColIDZona.Index, indiceRow].Value = bdPerfilZona.IDZona;
            _GridZonasNoPermitidas[_GridZonasNoPermitidas_ColZona.Index, indiceRow].Value = bdPerfilZona.PLA_Zona.Nombre;
            _GridZonasNoPermitidas[_GridZonasNoPermitidas_ColTipo.Index, indiceRow].Value = bdPerfilZona.PLA_Zona.PLA_TipoZona.Nombre;
            // The time column shows this value with the N0 format set in the designer.
            _GridZonasNoPermitidas[_GridZonasNoPermitidas_ColTiempo.Index, indiceRow].Value = bdPerfilZona.MaxTiempoParaAlarma ;
            _GridZonasNoPermitidas[_GridZonasNoPermitidas_ColCalendario.Index, indiceRow].Value = bdPerfilZona.IDCalendario ;
        }

        public void LeerDatosDeControles()
        {
            // The two class managers copy name, description and the outside-zones time back into
            // _PerfilBD before the grids are read.
            _GCPerfil.LeerDatosDeControles();
            _GCPerfilZonasObligatorias.LeerDatosDeControles();

            // Datos de Zonas No permitidas
            foreach ( DataGridViewRow row in _GridZonasNoPermitidas.Rows )
            {
                // Each row is matched to its entity through the IDZona stored in the ID column; a
                // row with no matching zone is skipped.
                LOC_Perfil_Zona z = MiEntidad._PerfilBD.LOC_Perfil_Zonas.FirstOrDefault(zz => zz.IDZona == (int) row.Cells[_GridZonasNoPermitidas_ColIDZona.Name].Value );

                if( z != null )
                {
                    // CellEndEdit leaves an int in this cell after an edit, which this cast
                    // expects.
                    z.MaxTiempoParaAlarma = (int) row.Cells[_GridZonasNoPermitidas_ColTiempo.Name].Value;
                    int? idCalendario = (int?) row.Cells[_GridZonasNoPermitidas_ColCalendario.Name].Value;
                    // Both 0 (the blank calendar entry) and null clear the calendar; for example,
                    // picking the blank first entry gives 0, which stores IDCalendario = null.
                    if (idCalendario == 0 || idCalendario == null)
                        z.IDCalendario = null;
                    else
                        z.IDCalendario = idCalendario.Value;
                }
            }


            // Datos de Zonas obligatorias
            foreach (DataGridViewRow row in _GridZonasObligatorias.Rows)
            {
                LOC_Perfil_Zona z = MiEntidad._PerfilBD.LOC_Perfil_Zonas.FirstOrDefault(zz => zz.IDZona == (int)row.Cells[_GridZonasObligatorias_IDZona.Name].Value);

                if (z != null)
                {
                    int? idCalendario = (int?)row.Cells[_GridZonasObligatorias_Calendario.Name].Value;
                    if (idCalendario == 0 || idCalendario == null)
                        z.IDCalendario = null;
                    else
                        z.IDCalendario = idCalendario.Value;
                }
            }

            //Grupos acompañantes
            for (int i = 0; i < _Grupos.Count; i++)
            {
                var grupo = _Grupos[i];
                // Syncs each group with its check mark: checked with no link adds a new link
                // holding the group ID and profile ID; unchecked with a link removes it; otherwise
                // nothing changes, so saving twice never duplicates a link.
                LOC_Perfil_GrupoAcompañAnte anterior = MiEntidad._PerfilBD.LOC_Perfil_GrupoAcompañAntes.FirstOrDefault(gr => gr.IDGrupoTrabajador == grupo.ID);

                if (_LBAcompañantes.GetItemChecked(i) && anterior == null)
                {
                    anterior = new LOC_Perfil_GrupoAcompañAnte();
                    anterior.IDGrupoTrabajador = grupo.ID;
                    anterior.IDPerfil = MiEntidad._PerfilBD.ID;
                    MiEntidad._PerfilBD.LOC_Perfil_GrupoAcompañAntes.Add(anterior);
                }
                else if(!_LBAcompañantes.GetItemChecked(i) && anterior != null)
                    MiEntidad._PerfilBD.LOC_Perfil_GrupoAcompañAntes.Remove(anterior);
            }

            
        }
        public bool ValidarControles()
        {
            // No form-level check is done; the only correction of input is the time reset in
            // CellEndEdit.
            return true;
        }
        public override void Actualizar()
        {
            // After the base refresh, tables are reloaded and the list box is rebuilt from the new
            // _Grupos so its indices match again before data is written.
            base.Actualizar();
            ActualizarTablas();
            _LBAcompañantes.Items.Clear();
            foreach (var item in _Grupos)
                _LBAcompañantes.Items.Add(item.Nombre);
            EscribirDatosEnControles();
        }

        #endregion

        #region | Eventos |

        private void _PanelGestionZonasObligatorias_BotonNuevoPulsado(object sender)
        {
            // Reads grid edits into the entity first, because EscribirDatosEnControles at the end
            // rebuilds both grids from the entity.
            LeerDatosDeControles();
            // Walks each row the user picked in the modal zone search; each row supplies an "ID"
            // and a "Zona" column.
            foreach (DataRow dataRow in PGBuscador.BuscarDataRowsModal(Buscadores.DeZonas()))
            {
                LOC_Perfil_Zona bdZonaPerfil = MiEntidad._PerfilBD.LOC_Perfil_Zonas.FirstOrDefault(z => z.IDZona == (int) dataRow["ID"]);

                if( bdZonaPerfil != null )
                {
                    // A zone already in the profile is moved here only if it is non-permitted and
                    // the user agrees; its alarm time is cleared. A zone that is already permitted
                    // is left as is.
                    if( !bdZonaPerfil.Permitida && PGMessageBox.Preguntar(Properties.Resources.FPerfilLocalizacion_LaZonaSeleccionadaYaExisteEnElPerfilConfigurad_Etc, (string) dataRow["Zona"] ) )
                    {
                        bdZonaPerfil.Permitida = true;
                        bdZonaPerfil.MaxTiempoParaAlarma = null;
                    }
                }
                else
                {
                    bdZonaPerfil = new LOC_Perfil_Zona();
                    bdZonaPerfil.Permitida = true;
                    bdZonaPerfil.MaxTiempoParaAlarma = null;
                    // First throws if no PLA_Zona has the selected ID.
                    bdZonaPerfil.PLA_Zona = MiEntidad.DC.PLA_Zonas.First( z => z.ID == (int) dataRow["ID"] );
                    MiEntidad._PerfilBD.LOC_Perfil_Zonas.Add(bdZonaPerfil);
                    // The new zone is added to the profile collection and also queued for
                    // insertion on the DC.
                    MiEntidad.DC.LOC_Perfil_Zonas.InsertOnSubmit(bdZonaPerfil);
                }
            }

            EscribirDatosEnControles();
        }
        private void _PanelGestionZonasObligatorias_BotonEliminarPulsado(object sender)
        {
            // SelectedRows is copied with ToList because rows are removed from the grid inside the
            // loop.
            foreach (DataGridViewRow dataRow in _GridZonasObligatorias.SelectedRows.Cast<DataGridViewRow>().ToList() )
            {
                LOC_Perfil_Zona bdZonaPerfil = MiEntidad._PerfilBD.LOC_Perfil_Zonas.FirstOrDefault(z => z.IDZona == (int)dataRow.Cells[_GridZonasObligatorias_IDZona.Index].Value);

                if( bdZonaPerfil != null )
                {
                    // The entity is removed from the profile and queued for deletion; the grid row
                    // is removed even when no entity matched.
                    MiEntidad._PerfilBD.LOC_Perfil_Zonas.Remove(bdZonaPerfil);
                    MiEntidad.DC.LOC_Perfil_Zonas.DeleteOnSubmit( bdZonaPerfil );
                }
                _GridZonasObligatorias.Rows.Remove(dataRow);
            }
        }

        private void _PanelGestionZonasNoPermitidas_BotonEliminarPulsado(object sender)
        {
            foreach ( DataGridViewRow dataRow in _GridZonasNoPermitidas.SelectedRows.Cast<DataGridViewRow>().ToList() )
            {
                LOC_Perfil_Zona bdZonaPerfil = MiEntidad._PerfilBD.LOC_Perfil_Zonas.FirstOrDefault(z => z.IDZona == (int)dataRow.Cells[_GridZonasNoPermitidas_ColIDZona.Index].Value);

                if (bdZonaPerfil != null)
                {
                    MiEntidad._PerfilBD.LOC_Perfil_Zonas.Remove(bdZonaPerfil);
                    MiEntidad.DC.LOC_Perfil_Zonas.DeleteOnSubmit(bdZonaPerfil);
                }
                _GridZonasNoPermitidas.Rows.Remove(dataRow);
            }
        }

        private void _PanelGestionZonasNoPermitidas_BotonNuevoPulsado(object sender)
        {
            // Same flow as the obligatory add, but the controls are read after the search, just
            // before the grids are rebuilt.
            foreach (DataRow dataRow in PGBuscador.BuscarDataRowsModal(Buscadores.DeZonas()))
            {
                LOC_Perfil_Zona bdZonaPerfil = MiEntidad._PerfilBD.LOC_Perfil_Zonas.FirstOrDefault(z => z.IDZona == (int)dataRow["ID"]);

                if (bdZonaPerfil != null)
                {
                    if (bdZonaPerfil.Permitida && PGMessageBox.Preguntar(Properties.Resources.FPerfilLocalizacion_LaZonaSeleccionadaYaExistePermitida_Etc, (string)dataRow["Zona"]))
                    {
                        // A permitted zone moved here becomes non-permitted with an alarm time of
                        // 0, the same default as a newly added zone.
                        bdZonaPerfil.Permitida = false;
                        bdZonaPerfil.MaxTiempoParaAlarma = 0;
                    }
                }
                else
                {
                    bdZonaPerfil = new LOC_Perfil_Zona();
                    bdZonaPerfil.Permitida = false;
                    bdZonaPerfil.MaxTiempoParaAlarma = 0;
                    bdZonaPerfil.PLA_Zona = MiEntidad.DC.PLA_Zonas.First(z => z.ID == (int)dataRow["ID"]);
                    MiEntidad._PerfilBD.LOC_Perfil_Zonas.Add(bdZonaPerfil);
                    MiEntidad.DC.LOC_Perfil_Zonas.InsertOnSubmit(bdZonaPerfil);
                }
            }

            LeerDatosDeControles();
            EscribirDatosEnControles();
        }

        private void _GridZonasNoPermitidas_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indices come from header cells, which carry no value to check.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewCell cell = _GridZonasNoPermitidas[e.ColumnIndex, e.RowIndex];
            // Only the time column is normalized: text that parses to a non-negative integer is
            // stored as that int, and anything else becomes 0. For example "15" gives 15, while
            // "-3" and "abc" both give 0.
            if (e.ColumnIndex == _GridZonasNoPermitidas_ColTiempo.Index)
            {
                string textoAux = cell.Value.ToString();
                try
                {
                    if (int.Parse(textoAux) < 0)
                        throw new Exception();
                    cell.ErrorText = null;
                    cell.Value = int.Parse(textoAux);
                }
                catch
                {
                    cell.Value = 0;
                }
            }
        }
        /// <summary>
        /// These three handlers are wired to the grid in the designer but do nothing.
        /// </summary>
        private void _GridZonasNoPermitidas_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void _GridZonasNoPermitidas_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }
        private void _GridZonasNoPermitidas_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

        #endregion


    }
}
