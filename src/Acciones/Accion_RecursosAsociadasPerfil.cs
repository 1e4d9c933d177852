/*
 * Defines a profile action that opens a modal report listing the resources linked to one profile.
 * It takes the basic resource search configuration, narrows its SQL view to the given profile id,
 * loads it into a report viewer with the search panel shown, runs the search at once, and keeps
 * the viewer open until the user closes it.
 */
using System.Data.SqlTypes;
using System.Drawing;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.Clases.Areas.PGConfigInforme;
using PAComun;
using Modulo_Localizacion.Properties;


namespace Modulo_Localizacion
{
    public class Accion_RecursosAsociadasPerfil : PGAccionApartado
    {
        public override int IDApartado
        {
            get { return 12002; }
        }

        public override string Grupo
        {
            get { return Resources.Acciones_Apartado_Perfiles; }
        }

        public override string Nombre
        {
            get { return Resources.Acciones_Apartado_RecursosAsociados; }
        }

        public override string Descripcion
        {
            get { return Resources.Acciones_Apartado_MuestraUnInformeConLosRecursosAsociadosAEstePe_Etc; }
        }

        public override System.Drawing.Image Imagen
        {
            get { return ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Apartado_Recurso, PGTipoIcono.MarcaDeAgua, TamañoImagenPorDefecto); }
        }

        public override bool RequiereIDEntidad
        {
            get { return true; }
        }

        /// <summary>
        /// idEntidad must have a value, because idEntidad.Value throws InvalidOperationException
        /// when it is null; the ventana argument is not used.
        /// </summary>
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            // The using block disposes the viewer only after ShowDialog returns.
            using (PGVisorInformes visor = new PGVisorInformes())
            {
                visor.MostrarBuscador = true;
                visor.PermitirCambiarDeInforme = false; //No podemos permitir que cambie de informe

                // The cast throws InvalidCastException if the basic resource search is not a
                // PGConfigBuscadorSQL.
                PGConfigBuscadorSQL cb = (PGConfigBuscadorSQL)PAComun.Buscadores.BuscadorBasicoRecursos;
                cb.Titulo = Resources.Acciones_Apartado_RecursosAsociadosAlPerfil;
                cb.Descripcion = Resources.Acciones_Apartado_MuestraUnInformeConTodosLosRecursosAsociadosAl_Etc;
                // The outer LEFT JOIN keeps every LOC_Perfil_Recurso row of the profile, so a link
                // whose resource fails the inner joins on state or type comes back with null
                // columns; the id is appended as its integer text, so 7 gives WHERE pr.IDPerfil =
                // 7.
                cb.VistaSQL = @"SELECT r.* FROM LOC_Perfil_Recurso pr  LEFT JOIN (     SELECT r.ID, I.Icono32 AS Imagen, r.NSerie, r.Descripcion, r.Observaciones,              tr.Nombre AS TipoRecurso, tr.ID AS IDTipoRecurso, te.Nombre AS EstadoRecurso,             te.ID AS IDTipoEstadoRecurso     FROM REC_TipoEstadoRecurso te      INNER JOIN REC_Recurso r ON te.ID = r.IDTipoEstadoRecurso      INNER JOIN REC_TipoRecurso tr ON r.IDTipoRecurso = tr.ID      LEFT JOIN PAC_Imagen I ON tr.IDImagen = I.ID      LEFT OUTER JOIN PAC_Persona p ON r.IDPersona = p.ID      LEFT OUTER JOIN PLA_Zona z ON r.IDZona = z.ID      LEFT OUTER JOIN VIS_Vehiculo v ON r.IDVehiculo = v.ID  ) AS r ON r.ID = pr.IDRecurso  WHERE pr.IDPerfil =  " + idEntidad.Value;
                cb.BuscarAlIniciar = true;
                cb.CampoOrden = "NSerie";
                cb.OrdenarAscendente = true;
                cb.BusquedaPorCamposActiva = true;

                // The report must be loaded before its title is copied to the viewer and before
                // EjecutarBusqueda runs.
                visor.CargarInforme(cb, null);

                visor.Titulo = cb.Titulo;
                visor.Descripcion = cb.Descripcion;

                visor.EjecutarBusqueda();
                visor.ShowDialog();
            }
        }

        public override bool ModificaDatos
        {
            get { return false; }
        }
    }
}
