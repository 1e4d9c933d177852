// Stand-in for the maker's common library PAComun: its shared pictures (blank placeholders) and the search
// configurations that the Localización module uses, over the host's tables.
using System.Drawing;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PAComun.Properties
{
    public class Resources
    {
        private static Bitmap Blanco() => new Bitmap(48, 48);

        public static Bitmap Modulo_Localizacion => Blanco();
        public static Bitmap Apartado_MonitorLocalizacion => Blanco();
        public static Bitmap Apartado_PerfilLocalizacion => Blanco();
        public static Bitmap Apartado_Recurso => Blanco();
        public static Bitmap Apartado_GrupoTrabajadores => Blanco();
        public static Bitmap Apartado_Cliente => Blanco();
        public static Bitmap Apartado_Trabajador => Blanco();
        public static Bitmap Apartado_RutaAccesos => Blanco();
    }
}

namespace PAComun
{
    public static class Buscadores
    {
        public static PGConfigBuscador DeZonas() => new PGConfigBuscadorSQL
        {
            Titulo = "Buscador de zonas",
            Descripcion = "Busque y seleccione las zonas",
            BuscarAlIniciar = true,
            VistaSQL = "SELECT z.ID, z.Nombre AS Zona, tz.Nombre AS TipoZona, zp.Nombre AS ZonaPadre FROM PLA_Zona z" +
                " LEFT JOIN PLA_TipoZona tz ON tz.ID = z.IDTipoZona LEFT JOIN PLA_Zona zp ON zp.ID = z.IDZonaPadre",
            CamposBusqueda = { new PGCampoBusqueda_Cadena("Zona", "Zona"), new PGCampoBusqueda_Cadena("TipoZona", "Tipo") },
            CamposResultado = { new PGCampoResultado("ID", "ID", false), new PGCampoResultado("Zona", "Zona"),
                new PGCampoResultado("TipoZona", "Tipo"), new PGCampoResultado("ZonaPadre", "Zona padre") },
            CampoID = "ID",
            CampoOrden = "Zona"
        };

        public static PGConfigBuscador DePerfilesDeLocalizacion() => new PGConfigBuscadorSQL
        {
            Titulo = "Buscador de perfiles de localización",
            Descripcion = "Busque y seleccione un perfil de localización",
            BuscarAlIniciar = true,
            VistaSQL = "SELECT ID, Nombre, Descripcion FROM LOC_Perfil",
            CamposBusqueda = { new PGCampoBusqueda_Cadena("Nombre", "Nombre") },
            CamposResultado = { new PGCampoResultado("ID", "ID", false), new PGCampoResultado("Nombre", "Nombre"), new PGCampoResultado("Descripcion", "Descripción") },
            CampoID = "ID",
            CampoOrden = "Nombre"
        };

        private const string VistaRecursos = "SELECT r.ID, r.NSerie, r.Descripcion, r.Observaciones, tr.Nombre AS TipoRecurso, tr.ID AS IDTipoRecurso," +
            " te.Nombre AS EstadoRecurso FROM REC_Recurso r INNER JOIN REC_TipoRecurso tr ON tr.ID = r.IDTipoRecurso" +
            " INNER JOIN REC_TipoEstadoRecurso te ON te.ID = r.IDTipoEstadoRecurso";

        public static PGConfigBuscador DeRecursos(int idTipoRecurso)
        {
            PGConfigBuscadorSQL config = (PGConfigBuscadorSQL)BuscadorBasicoRecursos;
            config.VistaSQL = VistaRecursos + " WHERE r.IDTipoRecurso = " + idTipoRecurso;
            config.BuscarAlIniciar = true;
            return config;
        }

        public static PGConfigBuscador BuscadorBasicoRecursos => new PGConfigBuscadorSQL
        {
            Titulo = "Buscador de recursos",
            Descripcion = "Busque y seleccione un recurso",
            VistaSQL = VistaRecursos,
            CamposBusqueda = { new PGCampoBusqueda_Cadena("NSerie", "Nº de serie"), new PGCampoBusqueda_Cadena("Descripcion", "Descripción"),
                new PGCampoBusqueda_Cadena("TipoRecurso", "Tipo") },
            CamposResultado = { new PGCampoResultado("ID", "ID", false), new PGCampoResultado("NSerie", "Nº de serie"),
                new PGCampoResultado("Descripcion", "Descripción"), new PGCampoResultado("TipoRecurso", "Tipo"), new PGCampoResultado("EstadoRecurso", "Estado") },
            CampoID = "ID",
            CampoOrden = "NSerie"
        };

        public static PGConfigBuscador DeContactos => new PGConfigBuscadorSQL
        {
            Titulo = "Buscador de personas",
            Descripcion = "Busque y seleccione una persona",
            VistaSQL = "SELECT p.ID, p.NombreCompleto, p.Documento, p.IDTipoDocumento, td.Nombre AS TipoDocumento," +
                " c.IDPersona IS NOT NULL AS EsCliente, t.IDPersona IS NOT NULL AS EsTrabajador FROM PAC_Persona p" +
                " LEFT JOIN PAC_TipoDocumento td ON td.ID = p.IDTipoDocumento LEFT JOIN CLI_Cliente c ON c.IDPersona = p.ID" +
                " LEFT JOIN TRA_Trabajador t ON t.IDPersona = p.ID",
            CamposBusqueda = { new PGCampoBusqueda_Cadena("NombreCompleto", "Nombre"), new PGCampoBusqueda_Cadena("Documento", "Documento"),
                new PGCampoBusqueda_ComboBox("IDTipoDocumento", "Tipo de documento") { DataSourceSQL = "SELECT ID, Nombre FROM PAC_TipoDocumento", DisplayMember = "Nombre", ValueMember = "ID" },
                new PGCampoBusqueda_SiNo("EsCliente", "Es cliente"), new PGCampoBusqueda_SiNo("EsTrabajador", "Es trabajador") },
            CamposResultado = { new PGCampoResultado("ID", "ID", false), new PGCampoResultado("NombreCompleto", "Nombre"),
                new PGCampoResultado("Documento", "Documento"), new PGCampoResultado("TipoDocumento", "Tipo de documento"),
                new PGCampoResultado("EsCliente", "Es cliente"), new PGCampoResultado("EsTrabajador", "Es trabajador") },
            CampoID = "ID",
            CampoOrden = "NombreCompleto"
        };
    }
}
