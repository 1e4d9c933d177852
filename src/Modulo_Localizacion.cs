/*
 * Declares a location module for the PGNucleo host, exposing its identity, menu position, help
 * manual file, licence requirement, two screens and one report. The report's search is defined
 * once in the static BuscadorLocalizaciones property and plugged into ListaVistasInforme, so the
 * report's filters, columns and sort order all come from that one definition. Each list and search
 * property is an expression body, so every read builds fresh objects rather than returning a
 * shared instance.
 */
using System.Collections.Generic;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;

namespace Modulo_Localizacion
{
    public class Modulo_Localizacion : PGModulo
    {
        #region PUBLIC

        /// <summary>
        /// Only the first two letters of the current thread culture name are compared, so "fr-CA"
        /// gives "Chapitre.Localisation.pdf", "en-GB" gives "Chapter.Location.pdf", and any other
        /// culture, such as "de-DE", falls back to "Capitulo.Localizacion.pdf". The culture name
        /// must be at least two characters long for Substring to succeed.
        /// </summary>
        public override string NombreFicheroManual 
            => System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2) == "fr" ? "Chapitre.Localisation.pdf" :
            (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2) == "en" ? "Chapter.Location.pdf" : "Capitulo.Localizacion.pdf");

        #endregion

        #region

        /// <summary>
        /// The search reads the VLOC_Localizacion view and waits for the user instead of running on
        /// open. Results are sorted by Fecha in descending order, so the newest rows come first.
        /// The filter field names must match the view's columns, and the IDTipo combo builds its
        /// three options, 1, 2 and 3, from localized resource strings joined by UNION. The ID and
        /// IDTipo result columns are created with false as their third argument, unlike the other
        /// columns, while CampoID names ID as the row key.
        /// </summary>
        public static PGConfigBuscador BuscadorLocalizaciones => new PGConfigBuscadorSQL
        {
            BuscarAlIniciar = false,
            PermitirConfigurarBusqueda = true,
            VistaSQL = "SELECT * FROM VLOC_Localizacion",
            CamposBusqueda =
            {
                new PGCampoBusqueda_RangoFecha(campo: "Fecha", titulo: Properties.Resources.Modulo_Localizacion_Fecha) {
                    TextoAyuda = Properties.Resources.Modulo_Localizacion_IntervaloDeFechas },
                new PGCampoBusqueda_Cadena(campo: "Nombre", titulo: Properties.Resources.Modulo_Localizacion_Nombre) {
                    TextoAyuda = Properties.Resources.Modulo_Localizacion_NombreDeLaPersonaONDeSerieDelRecursoParaMostra_Etc },
                new PGCampoBusqueda_Cadena(campo: "Zona", titulo: Properties.Resources.Modulo_Localizacion_Zona) {
                    TextoAyuda = Properties.Resources.Modulo_Localizacion_NombreDeLaZonaDeLaQueSeDesaMostrarLasLocalizac_Etc },
                new PGCampoBusqueda_SiNo(campo: "Dentro", titulo: Properties.Resources.Modulo_Localizacion_DentroDelCentro) {
                    TextoAyuda = Properties.Resources.Modulo_Localizacion_IndicaSiElElementoALocalizarDebeEstarEnElCentr_Etc },
                new PGCampoBusqueda_ComboBox(campo: "IDTipo", titulo: Properties.Resources.Modulo_Localizacion_Tipo) {
                    TextoAyuda = Properties.Resources.Modulo_Localizacion_SeleccioneElTipoDeElementoLocalizableQueDeseaM_Etc,
                    DataSourceSQL = " SELECT 1 AS ID, '" + Properties.Resources.Modulo_Localizacion_Cliente + "' AS Nombre UNION " +
                                    " SELECT 2 AS ID, '" + Properties.Resources.Modulo_Localizacion_Trabajador + "' AS Nombre UNION " +
                                    " SELECT 3 AS ID, '" + Properties.Resources.Modulo_Localizacion_Recurso + "' AS Nombre",
                    DisplayMember = "Nombre",
                    ValueMember = "ID"
                }
            },
            CamposResultado =
            {
                new PGCampoResultado("ID", "ID", false),
                new PGCampoResultado("IDTipo", "IDTipo", false),
                new PGCampoResultado(campo: "Fecha", titulo: Properties.Resources.Modulo_Localizacion_Fecha),
                new PGCampoResultado(campo: "Tipo", titulo: Properties.Resources.Modulo_Localizacion_Tipo),
                new PGCampoResultado(campo: "Nombre", titulo: Properties.Resources.Modulo_Localizacion_Nombre),
                new PGCampoResultado(campo: "Dentro", titulo: Properties.Resources.Modulo_Localizacion_DentroDelCentro),
                new PGCampoResultado(campo: "Plano", titulo: Properties.Resources.Modulo_Localizacion_Plano),
                new PGCampoResultado(campo: "Zona", titulo: Properties.Resources.Modulo_Localizacion_Zona)
            },
            CampoID = "ID",
            CampoOrden = "Fecha",
            OrdenarAscendente = false
        };

        #endregion

        #region OVERRIDE

        /// <summary>
        /// The screen IDs 12001 and 12002 and the report ID 12001 below all sit just above this
        /// module ID.
        /// </summary>
        public override int ID => 12000;

        public override string Nombre => Properties.Resources.Modulo_Localizacion_Localizacion;

        public override string Descripcion => Properties.Resources.Modulo_Localizacion_MonitorYHerramientasDeLocalizacion;

        public override System.Drawing.Image Imagen => PAComun.Properties.Resources.Modulo_Localizacion;

        public override int Posicion => 2;

        public override int IDSeccion => 4;

        /// <summary>
        /// Defines two screens, ordered by Posicion 1 and 2. Each one names its form through
        /// ClaseFormulario as a type rather than an instance, and both set
        /// AccesibleAUsuarioDeSistema to true.
        /// </summary>
        protected override List<PGApartado> ListaApartados => new List<PGApartado>
        {
            new PGApartado {
                ID = 12001,
                Nombre = Properties.Resources.Modulo_Localizacion_MonitorDeLocalizacion,
                Descripcion = Properties.Resources.Modulo_Localizacion_MuestraLaLocalizacionDePersonasEnElPlanoDelCen_Etc,
                Posicion = 1,
                AccesibleAUsuarioDeSistema = true,
                ClaseFormulario = typeof(MonitorLocalizacion.FMonitorLocalizacion),
                Imagen = PAComun.Properties.Resources.Apartado_MonitorLocalizacion
            },
            new PGApartado {
                ID = 12002,
                Nombre = Properties.Resources.Modulo_Localizacion_PerfilesDeLocalizacion,
                Descripcion = Properties.Resources.Modulo_Localizacion_LosPerfilesDefinenQueZonasSonPermitidasORestri_Etc,
                Posicion = 2,
                AccesibleAUsuarioDeSistema = true,
                ClaseFormulario = typeof(Apartado_PerfilLocalizacion.FPerfilLocalizacion),
                Imagen = PAComun.Properties.Resources.Apartado_PerfilLocalizacion
            }
        };

        /// <summary>
        /// The single report view takes its search from BuscadorLocalizaciones, so any change to
        /// those filters or columns also changes this report. Because that property builds a new
        /// configuration on each read, this view never shares a configuration object with other
        /// readers.
        /// </summary>
        protected override List<PGVistaInforme> ListaVistasInforme => new List<PGVistaInforme>
        {
            new PGVistaInforme {
                ConfigBuscador = BuscadorLocalizaciones,
                ID = 12001,
                Nombre = Properties.Resources.Modulo_Localizacion_Localizaciones,
                Descripcion = Properties.Resources.Modulo_Localizacion_ListadoDeLasLocalizacionesDePersonasYRecursosD_Etc
            }
        };

        public override bool RequiereLicencia => true;

        /// <summary>
        /// A new one-element list is returned on every read, holding the module ID 22000 as the
        /// only licence companion.
        /// </summary>
        public override List<int> ModulosCompañerosDeLicencia => new List<int> { 22000 };

        #endregion
    }
}
