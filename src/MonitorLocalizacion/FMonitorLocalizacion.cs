/*
 * Shows live positions of people and resources on floor plans and lets the user follow one of
 * them. On Shown, plan zones and resource types are loaded into a long-lived context, both viewers
 * are started, and a five-second timer begins calling ActualizarTablas, ActualizarVisor and
 * ActualizarInfoObjetoSeleccionado in that order. ActualizarTablas turns the location views into
 * cached ObjetoLocalizado entries, each owning one scene marker that ActualizarLocalizacionObjeto
 * places. ActualizarVisor then clears the main viewer and re-adds markers for its current plan, or
 * draws the selected item's path in route mode. Clicks, combo picks and startup all select through
 * the ObjetoSeleccionado setter, which keeps the combo, the viewer selection and the info panel in
 * step, with _ProcesarCambioElementoEnCombo blocking re-entry from the combo's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BD;
using ComponentFactory.Krypton.Toolkit;
using PAComun;
using PAComun.Zonas;
using PGNucleo;
using PGNucleo.SCN;
using Modulo_Localizacion.Properties;

namespace Modulo_Localizacion.MonitorLocalizacion
{
    public partial class FMonitorLocalizacion : PGVentanaCliente, PGIFormulario
    {
        #region GESTION DE OBJETOS LOCALIZADOS
        /// <summary>
        /// One tracked person or resource, kept across refreshes so its scene marker and image are
        /// built once and only its location fields change on each timer tick.
        /// </summary>
        private class ObjetoLocalizado 
        {
            /// <summary>
            /// Per-kind marker colours, shared by every instance and reused by the info panel to
            /// tint the image frame.
            /// </summary>
            public static Color ColorCliente= Color.Brown;
            public static Color ColorTrabajador = Color.RoyalBlue;
            public static Color ColorRecurso = Color.ForestGreen;
            /// <summary>
            /// Size every person and resource bitmap is scaled to before it is stored in Imagen.
            /// </summary>
            public static Size TamImagen = new Size(90, 90);
            /// <summary>
            /// Fraction of the plan image's smaller side used as the marker's edge length in
            /// ActualizarLocalizacionObjeto.
            /// </summary>
            public const float FactorAnchoPlano = 0.05f;

            /// <summary>
            /// Marker drawn in the main viewer; it is set when the entry is created and is never
            /// null after that, which ObjetoSeleccionadoEnVisor relies on.
            /// </summary>
            public SCNObjeto_Alarma ObjetoEscena { get; set; }
            
            public enum TTipo { Cliente, Trabajador, Recurso }

            public int ID { get; set; }
            public TTipo Tipo { get; set; }
            public string Nombre { get; set; }
            public Bitmap Imagen { get; set; }
            public Color Color { get; set; }
            public string NombreTag { get; set; }
            public string NombreZona { get; set; }


            public DateTime Fecha { get; set; }

            /// <summary>
            /// Plan, zone and position stay null when the latest location record has no value for
            /// them.
            /// </summary>
            public int? IDZonaPlano { get; set; }
            public int? IDZona { get; set; }
            public PointF? Posicion { get; set; }
            /// <summary>
            /// An entry counts as placed only when plan, zone and position are all known; if any of
            /// them is missing, its marker is hidden and its zone text becomes the out-of-centre
            /// message.
            /// </summary>
            public bool Visible
            {
                get
                {
                    if (IDZonaPlano != null && IDZona != null && Posicion != null)
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// This text is what the combo shows and also the key the list is sorted by after each
            /// refresh, so the kind prefix groups clients, workers and resources together.
            /// </summary>
            public override string ToString()
            {
                if (Tipo == TTipo.Cliente)
                    return Properties.Resources.Modulo_Localizacion_Cliente + " - " + Nombre;
                if (Tipo == TTipo.Trabajador)
                    return Properties.Resources.Modulo_Localizacion_Trabajador + " - " + Nombre;
                if (Tipo == TTipo.Recurso)
                    return Properties.Resources.Modulo_Localizacion_Recurso + " - " + Nombre;

                return base.ToString();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
        /// <summary>
        /// One sample of the route; a null Punto marks a record taken outside the plan being shown,
        /// and it splits the path into entry and exit segments.
        /// </summary>
        private class PuntoRuta
        {
            public PointF? Punto { get; set; }
            public DateTime Fecha { get; set; }
            public string Zona { get; set; }

            public PuntoRuta(PointF? punto, DateTime fecha, string zona)
            {
                Punto = punto;
                Fecha = fecha;
                Zona = zona;
            }
        }

        /// <summary>
        /// Location rows as read on the latest refresh; they are replaced wholesale on each call to
        /// ActualizarTablas.
        /// </summary>
        private List<VLOC_Persona> _BDLocPersonas = new List<VLOC_Persona>();
        private List<VLOC_Recurso> _BDLocRecursos = new List<VLOC_Recurso>();
        /// <summary>
        /// Every zone, loaded once on Shown and used to resolve plan images, zone names and the
        /// plan to show for a selection.
        /// </summary>
        private List<PLA_Zona> _BDZonas;

        /// <summary>
        /// Resource types loaded once with their images eagerly attached, so building a resource
        /// entry does not query each type's image on its own.
        /// </summary>
        private List<REC_TipoRecurso> _BDTiposRecurso = new List<REC_TipoRecurso>();

        /// <summary>
        /// Master list behind the combo and the markers; it is re-sorted into a new list instance
        /// on every refresh.
        /// </summary>
        private List<ObjetoLocalizado> _ObjetosLocalizados = new List<ObjetoLocalizado>();
        /// <summary>
        /// Route samples ordered by date, written by ActualizarVisor in route mode and read by the
        /// mouse-move hover logic.
        /// </summary>
        private List<PuntoRuta> _PuntosRuta = new List<PuntoRuta>();
        /// <summary>
        /// Long-lived context used only for the startup loads; each refresh opens its own
        /// short-lived context instead.
        /// </summary>
        private BDDataContext _DC;
       
        private ObjetoLocalizado _ObjetoSeleccionado;

        private Timer _Timer_ActualizarLocalizaciones;

        private Bitmap _ImagenClientePorDefecto;
        private Bitmap _ImagenTrabajadorPorDefecto;
        private Bitmap _ImagenRecursoPorDefecto;
        /// <summary>
        /// While false, SelectedIndexChanged is ignored; it also starts false, so combo changes do
        /// nothing until the first rebind or selection sets it true.
        /// </summary>
        private bool _ProcesarCambioElementoEnCombo;


        /// <summary>
        /// Route mode is read straight from the check button, so every redraw follows its current
        /// state with no cached copy.
        /// </summary>
        private bool ModoRuta
        {
            get { return _CHVerRuta.Checked; } 
        }

        /// <summary>
        /// Assigning a new value syncs the combo with the handler muted, shows the item's plan,
        /// selects its marker, refreshes the info panel and rebuilds the viewer; assigning the same
        /// value does nothing.
        /// </summary>
        private ObjetoLocalizado ObjetoSeleccionado
        {
            get { return _ObjetoSeleccionado; }
            set
            {
                if (value == _ObjetoSeleccionado)
                    return;
                _ObjetoSeleccionado = value;

                if (_CBElemento.SelectedItem != _ObjetoSeleccionado)
                {
                    _ProcesarCambioElementoEnCombo = false;
                    _CBElemento.SelectedItem = _ObjetoSeleccionado;
                    _ProcesarCambioElementoEnCombo = true;
                }
                LocalizarObjetoSeleccionadoEnVisor();
                ActualizarInfoObjetoSeleccionado();
                ActualizarVisor();
            }
        }

        /// <summary>
        /// When the selected item sits on a plan other than the one the main viewer shows, the
        /// navigator is asked to show that plan; the marker selection is set afterwards either way.
        /// </summary>
        private void LocalizarObjetoSeleccionadoEnVisor()
        {
            if (ObjetoSeleccionado != null)
                if (_Visor.BDZonaPlanoActual != null)
                    if (ObjetoSeleccionado.IDZonaPlano != _Visor.BDZonaPlanoActual.ID)
                    {
                        // A plan ID with no matching zone leaves the navigator where it is.
                        PLA_Zona zonaPlano = _BDZonas.FirstOrDefault(z => z.ID == ObjetoSeleccionado.IDZonaPlano);
                        if (zonaPlano != null)
                        {
                            _VisorNavegador.MostrarPlano(zonaPlano);
                        }
                    }
            ObjetoSeleccionadoEnVisor = ObjetoSeleccionado;
        }

        /// <summary>
        /// Selection in the scene is stored as the Seleccionado flag on scene objects; this
        /// property maps that flag to and from tracked entries.
        /// </summary>
        private ObjetoLocalizado ObjetoSeleccionadoEnVisor
        {
            get
            {
                // Returns null when nothing is flagged or when the flagged object belongs to no
                // tracked entry, such as the route line.
                SCNObjeto objeto = _Visor.Escena.Objetos.FirstOrDefault(o => o.Seleccionado);
                return ObjetoLocalizadoDeObjetoEscena(objeto);
            }
            set
            {
                // Every flag is cleared first so that at most one marker ends up selected; passing
                // null just clears them.
                foreach (SCNObjeto objeto in _Visor.Escena.Objetos.Where(o => o.Seleccionado))
                {
                    objeto.Seleccionado = false;
                }

                if (value != null)
                    value.ObjetoEscena.Seleccionado = true;
                _Visor.Refresh();
            }
        }

        private ObjetoLocalizado ObjetoLocalizadoDeID(int id, ObjetoLocalizado.TTipo tipo)
        {
            return _ObjetosLocalizados.FirstOrDefault(o => o.ID == id && o.Tipo == tipo);
        }

        /// <summary>
        /// Clients and workers are both people and share one ID space, so either kind matches;
        /// resources are looked up separately because their IDs come from another table.
        /// </summary>
        private ObjetoLocalizado PersonaLocalizadaDeID(int id)
        {
            return _ObjetosLocalizados.FirstOrDefault(o => o.ID == id && (o.Tipo == ObjetoLocalizado.TTipo.Cliente || o.Tipo == ObjetoLocalizado.TTipo.Trabajador));
        }

        private ObjetoLocalizado RecursoLocalizadoDeID(int id)
        {
            return _ObjetosLocalizados.FirstOrDefault(o => o.ID == id && o.Tipo == ObjetoLocalizado.TTipo.Recurso);
        }

        private ObjetoLocalizado ObjetoLocalizadoDeObjetoEscena(SCNObjeto objeto)
        {
            return _ObjetosLocalizados.FirstOrDefault(o => o.ObjetoEscena == objeto);
        }
        #endregion

        #region CONSTRUCCIÓN Y CARGA
        /// <summary>
        /// The components and default images are created only when PGVentana.InicializarComponentes
        /// is true; otherwise the constructor returns at once and every control field stays null.
        /// </summary>
        public FMonitorLocalizacion()
        {
            if (!PGVentana.InicializarComponentes)
                return;
            InitializeComponent();

            // Default pictures for each kind, scaled once to TamImagen and used when a person has
            // no stored image.
            _ImagenClientePorDefecto = PGUtilidades.GenerarBitmapDeImagen(PAComun.Properties.Resources.Apartado_Cliente, ObjetoLocalizado.TamImagen);
            _ImagenTrabajadorPorDefecto = PGUtilidades.GenerarBitmapDeImagen(PAComun.Properties.Resources.Apartado_Trabajador, ObjetoLocalizado.TamImagen);
            _ImagenRecursoPorDefecto = PGUtilidades.GenerarBitmapDeImagen(PAComun.Properties.Resources.Apartado_Recurso, ObjetoLocalizado.TamImagen);
        }

        /// <summary>
        /// The filter and route buttons get 36x36 copies of the default pictures, and the scene
        /// click handler is hooked up here, before any data is loaded.
        /// </summary>
        private void FMonitorLocalizacion_Load(object sender, EventArgs e)
        {
            _CHVerClientes.Image = PGUtilidades.GenerarBitmapDeImagen(_ImagenClientePorDefecto, new Size(36, 36));
            _CHVerTrabajadores.Image = PGUtilidades.GenerarBitmapDeImagen(_ImagenTrabajadorPorDefecto, new Size(36, 36));
            _CHVerRecursos.Image = PGUtilidades.GenerarBitmapDeImagen(_ImagenRecursoPorDefecto, new Size(36, 36));

            _CHVerRuta.Values.Image = PGUtilidades.GenerarBitmapDeImagen(PAComun.Properties.Resources.Apartado_RutaAccesos, new Size(36, 36));
            _Visor.ControlEscena.OnObjetoClick += ControlEscena_OnObjetoClick;
        }

        /// <summary>
        /// Data loading waits until the form is shown; the context and the timer are created here,
        /// so closing the form relies on Shown having run first.
        /// </summary>
        private void FMonitorLocalizacion_Shown(object sender, EventArgs e)
        {
            _DC = new BDDataContext();
            _Timer_ActualizarLocalizaciones = new Timer();

            DataLoadOptions loadOptions = new DataLoadOptions();
            loadOptions.LoadWith<REC_TipoRecurso>(r => r.PAC_Imagen);
            _DC.LoadOptions = loadOptions;

            // Types and zones must be loaded before ActualizarTablas, which reads both lists while
            // building entries.
            _BDTiposRecurso = _DC.REC_TipoRecursos.ToList();
            _BDZonas = _DC.PLA_Zonas.ToList();
            _Visor.Iniciar(_BDZonas);
            _VisorNavegador.Iniciar(_BDZonas);
            _VisorNavegador.OnZonaSeleccionadaCambiada += _VisorNavegador_OnZonaSeleccionadaCambiada;

            // With no root plan, both viewers only show the not-configured message and no plan is
            // displayed.
            if (_VisorNavegador.BDZonaPlanoRaiz == null)
            {
                _VisorNavegador.TituloVisor = Properties.Resources.FMonitorLocalizacion_NoHayPlanosConfigurados;
                _Visor.TituloVisor = Properties.Resources.FMonitorLocalizacion_NoHayPlanosConfigurados;
            }
            else
            {
               
                // The root plan is shown first, then its first child plan if there is one, so the
                // navigator opens on a real floor when the root has children.
                _VisorNavegador.MostrarPlano(_VisorNavegador.BDZonaPlanoRaiz);
                PLA_Zona zonaPrimerPlano = _VisorNavegador.ZonaPrimerPlanoHijo(_VisorNavegador.BDZonaPlanoRaiz);
                if (zonaPrimerPlano != null)
                {
                    _VisorNavegador.MostrarPlano(zonaPrimerPlano);
                }
            }

            // One synchronous refresh fills the list and the viewer before the timer starts, so
            // the first markers appear without waiting five seconds.
            ActualizarTablas();
            ActualizarVisor();
            ActualizarInfoObjetoSeleccionado();

            // 5000 ms between refreshes; the tick handler stops and restarts the timer, so the
            // interval is counted from the end of each refresh.
            _Timer_ActualizarLocalizaciones.Interval = 5000;
            _Timer_ActualizarLocalizaciones.Tick += _Timer_ActualizarLocalizaciones_Tick;
            _Timer_ActualizarLocalizaciones.Start();

            // Selecting through the property rather than the field makes the first entry appear
            // highlighted, with its plan shown and its details filled in.
            if (ObjetoSeleccionado == null)
                ObjetoSeleccionado = _ObjetosLocalizados.FirstOrDefault();

            _Visor.ControlEscena.MouseMove += ControlEscena_MouseMove;
        }

        /// <summary>
        /// In route mode, hovering over the path shows the zone and time of the sample under the
        /// pointer, tagged as an entry or exit when it sits next to a break in the path.
        /// </summary>
        private void ControlEscena_MouseMove(object sender, MouseEventArgs e)
        {
            if (!ModoRuta)
                return;

            // Only visible route objects that contain the pixel are considered, and the scene's
            // root object is skipped.
            SCNObjeto_Ruta objeto = (SCNObjeto_Ruta)_Visor.Escena.ObjetosZInverso.FirstOrDefault(o => o is SCNObjeto_Ruta && o.Visible && o != _Visor.Escena.ObjetoRaiz && o.ContienePixel(e.Location));
            if (objeto != null)
            {
                PointF? punto = objeto.PuntoRutaDePixel(e.Location);

                // A sample is matched by comparing nullable PointF values, so the point returned
                // for the pixel must equal a stored sample exactly; otherwise the header is
                // hidden.
                PuntoRuta puntoRuta = punto == null ? null : _PuntosRuta.FirstOrDefault(p => p.Punto == punto);
                if (puntoRuta == null)
                {
                    _HPuntoRuta.Visible = false;
                    return;
                }

                int indice = _PuntosRuta.IndexOf(puntoRuta);

                _HPuntoRuta.Values.Heading = "";
                // The samples are date-ordered and a null sample means time spent off this plan,
                // so a point right after a null is where the item came onto the plan and a point
                // right before one is where it left. Example: samples [A, null, B, C, null] give B
                // the entry label and C the exit label.
                if (indice > 0 && _PuntosRuta[indice - 1].Punto == null)
                {
                    _HPuntoRuta.Values.Heading = Properties.Resources.FMonitorLocalizacion_ENTRADA + ": ";
                }
                else if (indice + 1 < _PuntosRuta.Count && _PuntosRuta[indice + 1].Punto == null)
                {
                    _HPuntoRuta.Values.Heading = Properties.Resources.FMonitorLocalizacion_SALIDA + ": ";
                }

                _HPuntoRuta.Values.Heading += Properties.Resources.Modulo_Localizacion_Zona + ": " + puntoRuta.Zona;
                // The description always carries the full date with month name and seconds, while
                // the heading carries the zone.
                _HPuntoRuta.Values.Description = Properties.Resources.Modulo_Localizacion_Fecha + ": " + puntoRuta.Fecha.ToString("dd-MMMM-yyyy HH:mm:ss");
                _HPuntoRuta.Visible = true;
            }
            else
                _HPuntoRuta.Visible = false;
        }
        #endregion

        #region MÉTODOS INTERFAZ
        /// <summary>
        /// Only one monitor window may be open at a time, and of the toolbar buttons only refresh
        /// is reported as enabled.
        /// </summary>
        public bool PermitirMultiplesInstancias
        {
            get { return false; }
        }
        public bool BotonNuevoActivo
        {
            get { return false; }
        }

        public bool BotonBuscarActivo
        {
            get { return false; }
        }

        public bool BotonGuardarActivo
        {
            get { return false; }
        }

        public bool BotonEliminarActivo
        {
            get { return false; }
        }

        public bool BotonActualizarActivo
        {
            get { return true; }
        }

        public bool BotonImprimirActivo
        {
            get { return false; }
        }

        public bool BotonDeshacerActivo
        {
            get { return false; }
        }
        public void OnBotonNuevo()
        {
        }
        public void OnBotonBuscar()
        {
        }
        public void OnBotonGuardar()
        {

        }
        public void OnBotonEliminar()
        {

        }
        public void OnBotonActualizar()
        {
        }
        public void OnBotonImprimir()
        {
        }
        public void OnBotonDeshacer()
        {
        }
        #endregion

        /// <summary>
        /// Rereads the location views through a fresh context and turns each row into a tracked
        /// entry, creating the entry and its marker only the first time an ID is seen and then just
        /// updating its location.
        /// </summary>
        private void ActualizarTablas()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                // People load their image, client and worker rows together with the person, so the
                // worker check below needs no extra query.
                DataLoadOptions loadOptions = new DataLoadOptions();
                loadOptions.LoadWith<PAC_Persona>(p => p.PAC_Imagen);
                loadOptions.LoadWith<PAC_Persona>(p => p.CLI_Cliente);
                loadOptions.LoadWith<PAC_Persona>(p => p.TRA_Trabajador);

                dc.LoadOptions = loadOptions;
                _BDLocPersonas = dc.VLOC_Personas.ToList();
                _BDLocRecursos = dc.VLOC_Recursos.ToList();
                // Count before the refresh; comparing it afterwards decides whether the combo must
                // be rebound and whether this is the first fill.
                int tam = _ObjetosLocalizados.Count;

                foreach (VLOC_Persona bdLocPersona in _BDLocPersonas)
                {
                    ObjetoLocalizado objetoLocalizado = PersonaLocalizadaDeID(bdLocPersona.IDPersona);
                    if (objetoLocalizado == null)
                    {
                        PAC_Persona bdPersona = dc.PAC_Personas.FirstOrDefault(r => r.ID == bdLocPersona.IDPersona);
                        // A location row whose person no longer exists is skipped and gets no
                        // entry.
                        if (bdPersona == null)
                            continue;
                        objetoLocalizado = new ObjetoLocalizado();
                        objetoLocalizado.ID = bdLocPersona.IDPersona;
                        objetoLocalizado.Nombre = bdPersona.NombreCompleto;
                        // A person with a worker row is treated as a worker; every other person is
                        // treated as a client.
                        if (bdPersona.TRA_Trabajador != null)
                        {
                            objetoLocalizado.Tipo = ObjetoLocalizado.TTipo.Trabajador;
                            objetoLocalizado.Imagen = _ImagenTrabajadorPorDefecto;
                            objetoLocalizado.Color = ObjetoLocalizado.ColorTrabajador;
                        }
                        else
                        {
                            objetoLocalizado.Tipo = ObjetoLocalizado.TTipo.Cliente;
                            objetoLocalizado.Imagen = _ImagenClientePorDefecto;
                            objetoLocalizado.Color = ObjetoLocalizado.ColorCliente;
                        }

                        // A stored picture replaces the default image, scaled to TamImagen.
                        if (bdPersona.IDImagen != null)
                        {
                            PAC_Imagen bdImagen = dc.PAC_Imagens.FirstOrDefault(r => r.ID == bdPersona.IDImagen);
                            objetoLocalizado.Imagen = PGUtilidades.GenerarBitmapDeImagen(bdImagen.LeerImagen(), ObjetoLocalizado.TamImagen);
                        }

                        REC_Recurso bdRecursoTag = dc.REC_Recursos.FirstOrDefault(r => r.ID == bdLocPersona.IDRecursoTag);
                        if (bdRecursoTag != null)
                        {
                            REC_TipoRecurso bdTipoRecurso = _BDTiposRecurso.FirstOrDefault(tr => tr.ID == bdRecursoTag.IDTipoRecurso);
                            // Tag label is the type name followed by the description, or by the
                            // serial number when there is no description; with an unknown type the
                            // label starts with just a space.
                            if (bdRecursoTag.Descripcion != null)
                                objetoLocalizado.NombreTag = bdTipoRecurso?.Nombre + " " + bdRecursoTag.Descripcion;
                            else
                                objetoLocalizado.NombreTag = bdTipoRecurso?.Nombre + " " + bdRecursoTag.NSerie;
                        }
                        objetoLocalizado.ObjetoEscena = new SCNObjeto_Alarma();
                        objetoLocalizado.ObjetoEscena.Imagen = objetoLocalizado.Imagen;
                        objetoLocalizado.ObjetoEscena.Color = objetoLocalizado.Color;
                        _ObjetosLocalizados.Add(objetoLocalizado);
                    }
                    // Runs for new and existing entries alike, so every known item gets the latest
                    // plan, zone, position and date on each refresh.
                    ActualizarLocalizacionObjeto(bdLocPersona.Fecha, objetoLocalizado, bdLocPersona.IDZonaPlano, bdLocPersona.IDZona, bdLocPersona.X, bdLocPersona.Y);
                }

                foreach (VLOC_Recurso bdLocRecurso in _BDLocRecursos)
                {
                    ObjetoLocalizado objetoLocalizado = RecursoLocalizadoDeID(bdLocRecurso.IDRecurso);
                    if (objetoLocalizado == null)
                    {
                        REC_Recurso bdRecurso = dc.REC_Recursos.FirstOrDefault(r => r.ID == bdLocRecurso.IDRecurso);
                        if (bdRecurso == null)
                            continue;

                        objetoLocalizado = new ObjetoLocalizado();
                        objetoLocalizado.ID = bdRecurso.ID;
                        REC_TipoRecurso bdTipoRecurso = _BDTiposRecurso.FirstOrDefault(tr => tr.ID == bdRecurso.IDTipoRecurso);
                        // Resources whose type is not in the cached type list get no entry.
                        if (bdTipoRecurso == null)
                            continue;
                        if (bdRecurso.Descripcion != null)
                            objetoLocalizado.Nombre = bdTipoRecurso.Nombre + " " + bdRecurso.Descripcion;
                        else
                            objetoLocalizado.Nombre = bdTipoRecurso.Nombre + " " + bdRecurso.NSerie;
                        objetoLocalizado.Tipo = ObjetoLocalizado.TTipo.Recurso;
                        objetoLocalizado.Imagen = _ImagenTrabajadorPorDefecto;
                        objetoLocalizado.Color = ObjetoLocalizado.ColorRecurso;
                        // A resource's picture comes from its type, so all resources of one type
                        // share the same image.
                        objetoLocalizado.Imagen = PGUtilidades.GenerarBitmapDeImagen(bdTipoRecurso.PAC_Imagen.LeerImagen(), ObjetoLocalizado.TamImagen);

                        REC_Recurso bdRecursoTag = dc.REC_Recursos.FirstOrDefault(r => r.ID == bdLocRecurso.IDRecursoTag);
                        if (bdRecursoTag != null)
                        {
                            REC_TipoRecurso bdTipoRecursoTag = _BDTiposRecurso.FirstOrDefault(tr => tr.ID == bdRecursoTag.IDTipoRecurso);
                            if (bdRecursoTag.Descripcion != null)
                                objetoLocalizado.NombreTag = bdTipoRecursoTag?.Nombre + " " + bdRecursoTag.Descripcion;
                            else
                                objetoLocalizado.NombreTag = bdTipoRecursoTag?.Nombre + " " + bdRecursoTag.NSerie;
                        }
                        objetoLocalizado.ObjetoEscena = new SCNObjeto_Alarma();
                        objetoLocalizado.ObjetoEscena.Imagen = objetoLocalizado.Imagen;
                        objetoLocalizado.ObjetoEscena.Color = objetoLocalizado.Color;
                        _ObjetosLocalizados.Add(objetoLocalizado);
                    }
                    ActualizarLocalizacionObjeto(bdLocRecurso.Fecha, objetoLocalizado, bdLocRecurso.IDZonaPlano, bdLocRecurso.IDZona, bdLocRecurso.X, bdLocRecurso.Y);
                }

                // Sorting by ToString groups the kinds and orders each by name; it builds a new
                // list, so entries may change index after a refresh.
                _ObjetosLocalizados = _ObjetosLocalizados.OrderBy(o => o.ToString()).ToList();

                // The combo is rebound only when the number of entries changed, or when there are
                // none so the empty message is shown.
                if (tam != _ObjetosLocalizados.Count
                    || _ObjetosLocalizados.Count == 0)
                    ActualizarComboObjetos();

                // On the first fill that finds anything, the first entry is picked in the combo,
                // and through SelectedIndexChanged that becomes the selection.
                if (tam == 0 && _ObjetosLocalizados.Count > 0)
                    _CBElemento.SelectedItem = _ObjetosLocalizados[0];
            }
        }

        /// <summary>
        /// Rebinding fires SelectedIndexChanged, so the flag is lowered for the whole rebind and
        /// raised again at the end; the current selection is put back after binding.
        /// </summary>
        private void ActualizarComboObjetos()
        {
            _ProcesarCambioElementoEnCombo = false;
            _CBElemento.DataSource = null;

            // With nothing to list, the combo is disabled and its text shows the empty message
            // instead.
            if (_ObjetosLocalizados.Count == 0)
            {
                _CBElemento.Enabled = false;
                _CBElemento.Text = Properties.Resources.FMonitorLocalizacion_NoHayElementoLocalizables;
            }
            else
            {
                _CBElemento.Enabled = true;
                _CBElemento.DataSource = _ObjetosLocalizados;
                _CBElemento.SelectedItem = _ObjetoSeleccionado;
            }
            _ProcesarCambioElementoEnCombo = true;
        }

        #region ACTUALIZAR VISOR
        /// <summary>
        /// Copies the latest location onto the entry, resolves the zone name, and sizes and places
        /// its marker; the marker gets an empty area when the entry has no position.
        /// </summary>
        private void ActualizarLocalizacionObjeto(DateTime fecha, ObjetoLocalizado oLocalizado, int? idZonaPlano, int? idZona, double? x, double? y)
        {
            oLocalizado.IDZonaPlano = idZonaPlano;
            oLocalizado.IDZona = idZona;
            oLocalizado.Fecha = fecha;

            if (!x.HasValue || !y.HasValue)
                oLocalizado.Posicion = null;
            else
                oLocalizado.Posicion = new PointF((float)x.Value, (float)y.Value);

            // The zone name comes from the cached zones; a zone ID that is missing from them
            // leaves the name null.
            if (!oLocalizado.Visible)
                oLocalizado.NombreZona = Properties.Resources.FMonitorLocalizacion_FueraDelCentro;
            else
                oLocalizado.NombreZona = _BDZonas.FirstOrDefault(z => z.ID == oLocalizado.IDZona.Value)?.Nombre;

            oLocalizado.ObjetoEscena.FactorBrilloOscuro = 0.5;
            if (!oLocalizado.Visible)
            {
                oLocalizado.ObjetoEscena.Area = new RectangleF(0, 0, 0, 0);
                return;
            }

            // If the plan has no image the marker keeps its previous area, since its size is
            // derived from the image dimensions.
            PAC_Imagen imagenPlano = _BDZonas.FirstOrDefault(z => z.ID == oLocalizado.IDZonaPlano)?.PAC_Imagen;
            if (imagenPlano == null)
            {
                return;
            }

            // Marker edge is the smaller image side times FactorAnchoPlano, centred on the
            // position. Example: a 2000x1000 image gives 1000 * 0.05 = 50, so a point at (300,200)
            // becomes the rectangle (275,175,50,50).
            float tam = (float)Math.Min(imagenPlano.TamY.Value, imagenPlano.TamX.Value) * ObjetoLocalizado.FactorAnchoPlano;
            oLocalizado.ObjetoEscena.Area = new RectangleF(oLocalizado.Posicion.Value.X - tam / 2, oLocalizado.Posicion.Value.Y - tam / 2, tam, tam);

            // Outside route mode, markers that overlap others on the same plan are nudged to a
            // free spot; in route mode only one marker is drawn, so no nudge is needed.
            if (!ModoRuta)
            {
                RectangleF area = oLocalizado.ObjetoEscena.Area;
                // Candidate offsets are whole marker sizes from the original spot: an even d moves
                // right by d/2 and down by s/2, an odd d moves left and up. Example: overlap at
                // the start gives (+1w,+1h) at d=2,s=2, then (+1w,+2h) at s=4. The break only
                // leaves the inner loop, but later d values find the same free area and break at
                // once, so the first free spot is kept; if none is found, the last candidate tried
                // is used.
                for (int d = 2; d <= 6; d++)
                {
                    for (int s = 2; s <= 6; s++)
                    {
                        if (_ObjetosLocalizados.OrderByDescending(o => o.ObjetoEscena.X).FirstOrDefault(o => o.IDZonaPlano == oLocalizado.IDZonaPlano && o.Visible && o != oLocalizado && o.ObjetoEscena.Area.IntersectsWith(area)) != null)
                        {
                            area.X = oLocalizado.ObjetoEscena.Area.X + area.Width * (d % 2 == 0 ? d / 2 : -d / 2);
                            area.Y = oLocalizado.ObjetoEscena.Area.Y + area.Height * (d % 2 == 0 ? s / 2 : -s / 2);
                        }
                        else
                            break;
                    }
                }
                oLocalizado.ObjetoEscena.Area = area;
            }
        }

        /// <summary>
        /// Clears every child of the scene root and rebuilds it: the route line first when in route
        /// mode, then the markers for the plan the main viewer shows. Repaint is suspended during
        /// the rebuild so the scene is drawn once at the end.
        /// </summary>
        private void ActualizarVisor()
        {
            if (_Visor.Escena.ObjetoRaiz == null)
                return;
            _Visor.ControlEscena.SuspenderRepintado();

            foreach (SCNObjeto objeto in _Visor.Escena.ObjetoRaiz.Descendientes)
            {
                objeto.Eliminar();
            }

            if (ModoRuta)
            {
                if (_ObjetoSeleccionado != null)
                {
                    SCNObjeto_Ruta ruta = new SCNObjeto_Ruta();
                    using (BDDataContext dc = new BDDataContext())
                    {
                        // A checked date picks the one-hour window starting at the whole hour of
                        // its time. Example: 14:37 queries from 14:00 to 15:00, both ends
                        // included.
                        DateTime fechaIni = new DateTime(_DTFechaRuta.Value.Year, _DTFechaRuta.Value.Month, _DTFechaRuta.Value.Day, _DTFechaRuta.Value.Hour, 0, 0);
                        DateTime fechaFin = fechaIni.AddHours(1);

                        IQueryable<LOC_Localizacion> locs = dc.LOC_Localizacions.AsQueryable();
                        if (_ObjetoSeleccionado.Tipo == ObjetoLocalizado.TTipo.Recurso)
                            locs = locs.Where(l => l.IDRecursoLocalizado == _ObjetoSeleccionado.ID);
                        else
                            locs = locs.Where(l => l.IDPersonaLocalizada == _ObjetoSeleccionado.ID);

                        // With the date box unchecked, the route covers the last hour up to now.
                        if (!_DTFechaRuta.Checked)
                            locs = locs.Where(l => l.Fecha >= DateTime.Now.AddHours(-1));
                        else
                            locs = locs.Where(l => l.Fecha >= fechaIni && l.Fecha <= fechaFin);

                        List<LOC_Localizacion> bdLocLOCs = locs.ToList();
                        foreach (LOC_Localizacion bdLoc in bdLocLOCs)
                        {
                            // Samples on other plans keep their date but lose plan and position,
                            // so they turn into the null points that break the path on this plan.
                            if (bdLoc.IDZonaPlano != _Visor.BDZonaPlanoActual.ID)
                            {
                                bdLoc.IDZonaPlano = null;
                                bdLoc.X = null;
                                bdLoc.Y = null;
                            }
                        }

                        // Samples with coordinates become points named after their zone,
                        // coordinate-less ones become breaks, and both are merged and sorted by
                        // date so the path and the hover lookup share one order.
                        _PuntosRuta = bdLocLOCs.Where(l => l.X != null && l.Y != null).Select(l => new PuntoRuta(new PointF((float)l.X.Value, (float)l.Y.Value), l.Fecha, l.PLA_Zona.Nombre)).Union(
                            bdLocLOCs.Where(l => l.X == null && l.Y == null).Select(l => new PuntoRuta(null, l.Fecha, null))).OrderBy(p => p.Fecha).ToList();

                        ruta.Puntos = _PuntosRuta.Select(p => p.Punto).ToList();
                        ruta.ID="RUTA";
                        ruta.Seleccionable = false;
                        ruta.Visible = true;
                        // Z 0 keeps the route under the markers, which are added at Z 10, and
                        // making it not selectable keeps clicks on it out of the selection.
                        ruta.Z = 0;
                        ruta.Area = _Visor.Escena.ObjetoRaiz.Area;
                        _Visor.Escena.ObjetoRaiz.AñadirHijo(ruta);
                    }
                }
            }

            // Only entries on the plan the main viewer shows are considered; in route mode every
            // entry except the selected one is skipped.
            foreach (ObjetoLocalizado elemento in _ObjetosLocalizados.Where(o => o.IDZonaPlano == _Visor.BDZonaPlanoActual.ID))
            {
                if (ModoRuta && elemento != _ObjetoSeleccionado)
                    continue;

                // The kind filter buttons hide unchecked kinds but never hide the selected entry.
                if (elemento != _ObjetoSeleccionado)
                    if (elemento.Tipo == ObjetoLocalizado.TTipo.Cliente && _CHVerClientes.Checked != ButtonCheckState.Checked
                        || elemento.Tipo == ObjetoLocalizado.TTipo.Trabajador && _CHVerTrabajadores.Checked != ButtonCheckState.Checked
                        || elemento.Tipo == ObjetoLocalizado.TTipo.Recurso && _CHVerRecursos.Checked != ButtonCheckState.Checked)
                        continue;

                if (elemento.Visible)
                {
                    elemento.ObjetoEscena.Visible = true;
                    elemento.ObjetoEscena.Z = 10;
                    // The marker is removed from the scene, as the clear loop above does, before
                    // it is added under the root again.
                    elemento.ObjetoEscena.Eliminar();
                    _Visor.Escena.AñadirObjeto(elemento.ObjetoEscena, _Visor.Escena.ObjetoRaiz);
                }
                else
                    elemento.ObjetoEscena.Visible = false;
            }
            _Visor.ControlEscena.ContinuarRepintado();
            _Visor.Refresh();
        }

        #endregion

        /// <summary>
        /// Fills the details panel from the selected entry: zone, date to the minute, tag label and
        /// picture, with the frame tinted by kind. With no selection, the panel and picture are
        /// hidden and the fields are emptied.
        /// </summary>
        private void ActualizarInfoObjetoSeleccionado()
        {
            if (_ObjetoSeleccionado == null)
            {
                _LCElemento.TextoCompuesto.Titulo = "";
                _LCElemento.TextoCompuesto.Descripcion = Properties.Resources.FMonitorLocalizacion_NoSeHaSeleccionadoNingunElemento;
                // The ZONA, FECHA and TAG sections are the ones the designer adds to this label,
                // so the IDs must stay in step with it.
                _LCElemento.TextoCompuesto.ApartadoPorID("ZONA").Valor = "";
                _LCElemento.TextoCompuesto.ApartadoPorID("FECHA").Valor = "";
                _LCElemento.TextoCompuesto.ApartadoPorID("TAG").Valor = "";
                _LCElemento.Visible = false;
                _GBImagen.Visible = false;
                _PPBImagen.BackgroundImage = null;

                return;
            }
            _LCElemento.Visible = true;
            _GBImagen.Visible = true;

            _LCElemento.TextoCompuesto.Descripcion = "";
            _LCElemento.TextoCompuesto.ApartadoPorID("ZONA").Valor = _ObjetoSeleccionado.NombreZona;
            _LCElemento.TextoCompuesto.ApartadoPorID("FECHA").Valor = _ObjetoSeleccionado.Fecha.ToString("dd-MM-yyyy HH:mm");
            _LCElemento.TextoCompuesto.ApartadoPorID("TAG").Valor = _ObjetoSeleccionado.NombreTag;
            _LCElemento.Refresh();

            _PPBImagen.BackgroundImage = _ObjetoSeleccionado.Imagen;

            if (_ObjetoSeleccionado.Tipo == ObjetoLocalizado.TTipo.Cliente)
            {
                // The frame runs from white to the kind's colour lightened to 0.8, with the solid
                // kind colour on the border.
                _GBImagen.StateCommon.Back.Color2 = RGBHSL.SetBrightness(ObjetoLocalizado.ColorCliente, 0.8);
                _GBImagen.StateCommon.Back.Color1 = Color.White;
                _GBImagen.StateCommon.Border.Color1 = ObjetoLocalizado.ColorCliente;
                _GBImagen.StateCommon.Border.Color2 = Color.White;
            }
            if (_ObjetoSeleccionado.Tipo == ObjetoLocalizado.TTipo.Recurso)
            {
                _GBImagen.StateCommon.Back.Color2 = RGBHSL.SetBrightness(ObjetoLocalizado.ColorRecurso, 0.8);
                _GBImagen.StateCommon.Back.Color1 = Color.White;
                _GBImagen.StateCommon.Border.Color1 = ObjetoLocalizado.ColorRecurso;
                _GBImagen.StateCommon.Border.Color2 = Color.White;
            }
            if (_ObjetoSeleccionado.Tipo == ObjetoLocalizado.TTipo.Trabajador)
            {
                _GBImagen.StateCommon.Back.Color2 = RGBHSL.SetBrightness(ObjetoLocalizado.ColorTrabajador, 0.8);
                _GBImagen.StateCommon.Back.Color1 = Color.White;
                _GBImagen.StateCommon.Border.Color1 = ObjetoLocalizado.ColorTrabajador;
                _GBImagen.StateCommon.Border.Color2 = Color.White;
            }
        }
        /// <summary>
        /// Stopping the timer first means a slow refresh cannot overlap the next tick; any
        /// exception is discarded, so the timer is always restarted.
        /// </summary>
        private void _Timer_ActualizarLocalizaciones_Tick(object sender, EventArgs e)
        {
            _Timer_ActualizarLocalizaciones.Stop();
            try
            {
                ActualizarTablas();
                ActualizarVisor();
                ActualizarInfoObjetoSeleccionado();
            }
            catch
            {
            }
            _Timer_ActualizarLocalizaciones.Start();
        }

        /// <summary>
        /// When a zone is picked in the navigator, the main viewer switches to it if it is a plan,
        /// or else to its first child plan. Nothing happens before the main viewer is started, and
        /// a zone with no plan under it only changes the title.
        /// </summary>
        private void _VisorNavegador_OnZonaSeleccionadaCambiada(object sender, PLA_Zona zona)
        {
            if (!_Visor.Iniciado)
                return;
            if (_VisorNavegador.BDZonaSeleccionada == null)
                return;

            PLA_Zona pla_ZonaPlano = null;
            if (_VisorNavegador.BDZonaSeleccionada.EsPlano)
                pla_ZonaPlano = _VisorNavegador.BDZonaSeleccionada;
            else
                pla_ZonaPlano = _Visor.ZonaPrimerPlanoHijo(_VisorNavegador.BDZonaSeleccionada);

            if (pla_ZonaPlano == null)
            {
                _Visor.TituloVisor = Properties.Resources.FMonitorLocalizacion_NoHayPlanosConfigurados;
                return;
            }
            // Both viewers suspend repainting so that switching the plan and rebuilding the
            // markers show up as one redraw.
            _Visor.ControlEscena.SuspenderRepintado();
            _VisorNavegador.ControlEscena.SuspenderRepintado();

            _Visor.MostrarPlano(pla_ZonaPlano, true);
            _VisorNavegador.MostrarPlano(pla_ZonaPlano, false);
            ActualizarVisor();

            _Visor.ControlEscena.ContinuarRepintado();
            _VisorNavegador.ControlEscena.ContinuarRepintado();

            _Visor.Refresh();
            _VisorNavegador.Refresh();
        }

        /// <summary>
        /// Changes the selection only for picks made while the flag is up, so rebinding or syncing
        /// the combo from code does not loop back into the setter.
        /// </summary>
        private void _CBElemento_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProcesarCambioElementoEnCombo)
                return;

            ObjetoLocalizado objeto = (ObjetoLocalizado)_CBElemento.SelectedItem;
            if (_ObjetoSeleccionado == objeto)
                return;

            ObjetoSeleccionado = objeto;
        }

        /// <summary>
        /// A click on the root object is ignored; a click on an object that no entry owns resolves
        /// to null and clears the selection.
        /// </summary>
        private void ControlEscena_OnObjetoClick(object sender, SCNObjeto objeto, MouseEventArgs e)
        {
            if (objeto == _Visor.Escena.ObjetoRaiz)
                return;
            ObjetoLocalizado objetoLocalizado = ObjetoLocalizadoDeObjetoEscena(objeto);
            if (_ObjetoSeleccionado == objetoLocalizado)
                return;
            ObjetoSeleccionado = objetoLocalizado;
        }

        /// <summary>
        /// All three filter buttons are wired to this handler, so toggling any kind rebuilds the
        /// markers.
        /// </summary>
        private void _CHVerClientes_Click(object sender, EventArgs e)
        {
            ActualizarVisor();
        }

        private void _CHVerRuta_CheckedChanging(object sender, CancelEventArgs e)
        {

        }

        private void _DTFechaRuta_ValueChanged(object sender, EventArgs e)
        {
            ActualizarVisor();
        }

        /// <summary>
        /// Toggling route mode rebuilds the scene, switching between all markers and the selected
        /// entry's path.
        /// </summary>
        private void _CHVerRuta_Click(object sender, EventArgs e)
        {
            ActualizarVisor();
        }
        #region CERRANDO VENTANA
        /// <summary>
        /// Stops the timer before disposing the context, so no refresh starts on a closed form.
        /// </summary>
        private void FMonitorLocalizacion_FormClosing(object sender, FormClosingEventArgs e)
        {
            _Timer_ActualizarLocalizaciones.Stop();
            _DC.Dispose();
        }
        #endregion

        private void _Visor_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Re-picking the already selected entry raises no change, so closing the drop-down shows
        /// its plan and selects its marker again.
        /// </summary>
        private void _CBElemento_DropDownClosed(object sender, EventArgs e)
        {
            ObjetoLocalizado objeto = (ObjetoLocalizado)_CBElemento.SelectedItem;
            if (_ObjetoSeleccionado == objeto)
                LocalizarObjetoSeleccionadoEnVisor();
        }
    }
}
