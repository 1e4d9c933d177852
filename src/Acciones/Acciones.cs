/*
 * Registers actions for a localization module as subclasses of PGAccionApartado: assigning a
 * localization profile to a person or to a resource, assigning a tag resource to a resource, and
 * opening three report viewers. Each class overrides the same members: an IDApartado number,
 * resource-based texts, a composite icon, whether an entity ID is required, and whether data is
 * modified. EjecutarAccion does the work, receiving the entity ID when RequiereIDEntidad is true.
 * The profile actions hand the ID to an FPerfilPersona form hosted in a modal dialog. The tag
 * action edits REC_Recursos rows through a LINQ to SQL context, and the report actions configure a
 * PGVisorInformes with search and result fields.
 */
using System;
using System.Linq;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;
using PAComun;
using PGNucleo.Clases.Areas.PGConfigInforme;
using System.Data;

namespace Modulo_Localizacion
{
    /// <summary>
    /// Shared base for the person-profile action; it overrides everything except IDApartado, so a
    /// concrete subclass such as Accion_GestionLocalizacionCliente only has to add that number.
    /// </summary>
    public abstract class Accion_GestionLocalizacionPersona : PGAccionApartado
    {
        public override string Grupo { get { return Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion; } }
        public override string Nombre { get { return Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion; } }
        public override string Descripcion { get { return Properties.Resources.Acciones_Apartado_AsignaOEliminaElPerfilDeLocalizacionDeLaPerson_Etc; } }
        public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Apartado_PerfilLocalizacion, PGTipoIcono.Agregar, TamañoImagenPorDefecto); } }
        public override bool RequiereIDEntidad { get { return true; } }
        /// <summary>
        /// idEntidad is read with .Value, so a null ID would throw InvalidOperationException;
        /// RequiereIDEntidad returning true matches that.
        /// </summary>
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            PGDialogoModal dialogo = new PGDialogoModal();
            FPerfilPersona hijo = new FPerfilPersona();
            // The form receives the person ID, the dialog and the client container before Mostrar
            // is called, so all three are set while the form is shown.
            hijo.IDPersona = idEntidad.Value;
            hijo.DialogoModal = dialogo;
            hijo.ContenedorCliente = ContenedorCliente;
            dialogo.Mostrar(Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion, Properties.Resources.Acciones_Apartado_SeleccioneElPerfilDeLocalizacionParaLaPersonaS_Etc, hijo);
            // The dialog is disposed only after Mostrar has returned, once the user has closed it.
            dialogo.Dispose();
        }
        public override bool ModificaDatos { get { return true; } }
    }

    public class Accion_GestionLocalizacionCliente : Accion_GestionLocalizacionPersona
    {
        public override int IDApartado { get { return 3001; } }
    }

    /// <summary>
    /// Same flow as the person action, except that the entity ID is stored in
    /// FPerfilPersona.IDRecurso instead of IDPersona, with resource-specific texts; it returns
    /// IDApartado 5002.
    /// </summary>
    public class Accion_GestionLocalizacionRecurso : PGAccionApartado
    {
        public override int IDApartado { get { return 5002; } }
        public override string Grupo { get { return Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion; } }
        public override string Nombre { get { return Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion; } }
        public override string Descripcion { get { return Properties.Resources.Acciones_Apartado_AsignaOEliminaElPerfilDeLocalizacionDelRecurso_Etc; } }
        public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Apartado_PerfilLocalizacion, PGTipoIcono.Agregar, TamañoImagenPorDefecto); } }
        public override bool RequiereIDEntidad { get { return true; } }
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            PGDialogoModal dialogo = new PGDialogoModal();
            FPerfilPersona hijo = new FPerfilPersona();
            hijo.IDRecurso = idEntidad.Value;
            hijo.DialogoModal = dialogo;
            hijo.ContenedorCliente = ContenedorCliente;
            dialogo.Mostrar(Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion, Properties.Resources.Acciones_Apartado_SeleccioneElPerfilDeLocalizacionParaElRecursoS_Etc, hijo);
            dialogo.Dispose();
        }
        public override bool ModificaDatos { get { return true; } }
    }

    public class Accion_AsignarTagLocalizacion : PGAccionApartado
    {
        public override int IDApartado { get { return 5002; } }
        public override string Grupo { get { return Properties.Resources.Acciones_Apartado_TagDeLocalizacionDeBienes; } }
        public override string Nombre { get { return Properties.Resources.Acciones_Apartado_TagDeLocalizacionDeBienes; } }
        public override string Descripcion { get { return Properties.Resources.Acciones_Apartado_AsignaODesasignaElTagDeLocalizacionDeBienesPar_Etc; } }
        public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(Properties.Resources.TagLocalizacionBienes, PGTipoIcono.Agregar, TamañoImagenPorDefecto); } }
        public override bool RequiereIDEntidad { get { return true; } }
        /// <summary>
        /// Finds the tag currently attached to the resource and lets the user pick another through
        /// a button field. It then clears the old tag's IDRecursoPadre and points the new one at
        /// the resource, saving both changes with one SubmitChanges call.
        /// </summary>
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            using (BD.BDDataContext BD = new BD.BDDataContext())
            {
                // Tags are REC_Recursos rows with IDTipoRecurso -100, the same type passed to the
                // search in cRecurso_Click. The query is deferred, so Count and each
                // FirstOrDefault run against the database through this context, and the returned
                // entities are tracked for SubmitChanges.
                var tags = BD.REC_Recursos.Where(r => r.IDTipoRecurso == -100);
                // With no tag rows at all, a warning is shown and the method returns before any
                // dialog is created or anything is changed.
                if (tags.Count() == 0)
                {
                    PGMessageBox.Avisar(Properties.Resources.Acciones_Apartado_NoExistenTagsDeBienesEnLaBaseDeDatosParaCrearN_Etc, "Tag de Localización de Bienes");
                    return;
                }

                PGDialogoModal dialogo = new PGDialogoModal();
                GestorClase gestor = new GestorClase();

                // The current tag is the first tag whose IDRecursoPadre equals this resource's ID,
                // or null if none points to it.
                var tag_asignado = tags.FirstOrDefault(r => r.IDRecursoPadre == idEntidad.Value);
                // The button shows the current tag's serial number and keeps its ID in Valor; when
                // no tag is assigned, Valor is left unset and the text reads as none selected.
                GestorClase.CampoBoton cRecurso = new GestorClase.CampoBoton(Properties.Resources.Acciones_Apartado_TagDeLocalizacionDeBienes);
                cRecurso.Nombre = "IDRecurso";
                if (tag_asignado != null)
                {
                    cRecurso.TextoBoton = tag_asignado.NSerie;
                    cRecurso.Valor = tag_asignado.ID;
                }
                else
                    cRecurso.TextoBoton = "(" + Properties.Resources.Acciones_Apartado_NingunoSeleccionado + ")";
                // Clicking the button runs the tag search, which can replace Valor and the button
                // text.
                cRecurso.Click += new GestorClase.CampoBoton.BotonPulsado_Delegate(cRecurso_Click);
                gestor.Configuracion.Add(cRecurso);

                // A false result from Mostrar ends the action with the dialog disposed and nothing
                // written.
                if (!dialogo.Mostrar(Properties.Resources.Acciones_Apartado_TagDeLocalizacionDeBienes, Properties.Resources.Acciones_Apartado_SeleccioneElTagDeLocalizacionQueDeseaAsignarAl_Etc, gestor))
                {
                    dialogo.Dispose();
                    return;
                }
                // Called before cRecurso.Valor is inspected, so the checks below see the values
                // from the closed dialog.
                gestor.LeerDatosDeControles();
                
                // Nothing is saved when no tag was assigned and none was chosen, or when the
                // chosen ID equals the assigned one. Equals compares the boxed value: tag 7
                // assigned and 7 chosen returns here, while 9 chosen continues.
                if (tag_asignado == null && cRecurso.Valor == null)
                {
                    dialogo.Dispose();
                    return;
                }
                else if (tag_asignado != null && tag_asignado.ID.Equals(cRecurso.Valor))
                {
                    dialogo.Dispose();
                    return;
                }

                // The old tag is detached first, so choosing tag 9 over tag 7 leaves 7 with a null
                // IDRecursoPadre and 9 pointing at this resource.
                if (tag_asignado != null)
                    tag_asignado.IDRecursoPadre = null;

                if (cRecurso.Valor != null)
                {
                    // The cast unboxes Valor as int, and the lookup only searches within the tag
                    // rows, so an ID outside that set leaves no tag attached.
                    var tag_recurso = tags.FirstOrDefault(r => r.ID == (int)cRecurso.Valor);
                    if (tag_recurso != null)
                        tag_recurso.IDRecursoPadre = idEntidad.Value;
                }

                dialogo.Dispose();
                // Submits the detach and the attach together; this runs only on paths that passed
                // the no-change checks.
                BD.SubmitChanges();
            }
        }

        /// <summary>
        /// Opens a modal search over type -100 resources and copies the picked row's ID and NSerie
        /// into the field.
        /// </summary>
        void cRecurso_Click(object sender, GestorClase.CampoBoton campo, EventArgs e)
        {
            PGConfigBuscador configBuscador = PAComun.Buscadores.DeRecursos(-100);
            configBuscador.Titulo = Properties.Resources.Acciones_Apartado_BuscadorDeTagsDeLocalizacionDeBienes;
            configBuscador.Descripcion = Properties.Resources.Acciones_Apartado_BusqueYSeleccioneUnTagDeLocalizacionDeBienesSi_Etc;
            // A null row means nothing was picked, and the field keeps its previous value and
            // text.
            DataRow dr = PGBuscador.BuscarDataRowModal(configBuscador);
            if (dr == null)
                return;

            // The row's ID object is stored as-is; EjecutarAccion later compares it with Equals
            // and unboxes it with an int cast.
            campo.Valor = dr["ID"];
            campo.TextoBoton = dr["NSerie"].ToString();
        }

        public override bool ModificaDatos { get { return true; } }
    }

    /// <summary>
    /// Shows the localization log report using the shared
    /// Modulo_Localizacion.BuscadorLocalizaciones configuration; no entity ID is needed and no data
    /// changes.
    /// </summary>
    public class Accion_InformeLocalizaciones : PGAccionApartado
    {
        public override int IDApartado { get { return 12001; } }
        public override string Grupo { get { return Properties.Resources.Acciones_Apartado_Informes; } }
        public override string Nombre { get { return Properties.Resources.Acciones_Apartado_InformeDeLocalizaciones; } }
        public override string Descripcion { get { return Properties.Resources.Acciones_Apartado_MuestraElRegistroDeLocalizacionesRegistradasPo_Etc; } }
        public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Modulo_Localizacion, PGTipoIcono.InformesDeListados, TamañoImagenPorDefecto); } }
        public override bool RequiereIDEntidad { get { return false; } }
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            // The viewer has its search panel visible and the report fixed; the using block
            // disposes it after the modal ShowDialog returns.
            using (PGVisorInformes visor = new PGVisorInformes() { MostrarBuscador = true, PermitirCambiarDeInforme = false })
            {
                visor.Titulo = Properties.Resources.Acciones_Apartado_InformeDeLocalizaciones;
                visor.Descripcion = Properties.Resources.Acciones_Apartado_ElInformeMuestraLasLocalizacionesDetectadasPor_Etc;              

                PGConfigBuscador configBuscador = Modulo_Localizacion.BuscadorLocalizaciones;
                visor.CargarInforme(configBuscador, null);
                visor.ShowDialog();
            }
        }
        public override bool ModificaDatos { get { return false; } }
    }

    public class Accion_InformeSituacionActual : PGAccionApartado
    {
        public override int IDApartado { get { return 12001; } }
        public override string Grupo { get { return Properties.Resources.Acciones_Apartado_Informes; } }
        public override string Nombre { get { return Properties.Resources.Acciones_Apartado_SituacionActual; } }
        public override string Descripcion { get { return Properties.Resources.Acciones_Apartado_MuestraLaSituacionActualDeTodosLosElementosLoc_Etc; } }
        public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Modulo_Localizacion, PGTipoIcono.InformesDeListados, TamañoImagenPorDefecto); } }
        public override bool RequiereIDEntidad { get { return false; } }
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            using (PGVisorInformes visor = new PGVisorInformes() { MostrarBuscador = true, PermitirCambiarDeInforme = false })
            {
                visor.Titulo = Properties.Resources.Acciones_Apartado_SituacionActual;
                visor.Descripcion = Properties.Resources.Acciones_Apartado_ElInformeMuestraLaLocalizacionActualUltimaDete_Etc;

                // The view keeps only VLOC_Localizacion rows whose ID appears in VLOC_Recurso or
                // VLOC_Persona. BuscarAlIniciar is false, but EjecutarBusqueda is called
                // explicitly before the viewer is shown.
                PGConfigBuscadorSQL configBuscador = new PGConfigBuscadorSQL() 
                {
                    BuscarAlIniciar = false,
                    PermitirConfigurarBusqueda = true,
                    VistaSQL = "SELECT * FROM VLOC_Localizacion V WHERE ID IN (SELECT ID FROM VLOC_Recurso UNION SELECT ID FROM VLOC_Persona)"                   
                };
                // Each search field is added and then given its help text through Last(), so every
                // TextoAyuda assignment must directly follow its own Add.
                configBuscador.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Nombre", Properties.Resources.Modulo_Localizacion_Nombre));
                configBuscador.CamposBusqueda.Last().TextoAyuda = Properties.Resources.Modulo_Localizacion_NombreDeLaPersonaONDeSerieDelRecursoParaMostra_Etc;
                configBuscador.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Zona", Properties.Resources.Modulo_Localizacion_Zona));
                configBuscador.CamposBusqueda.Last().TextoAyuda = Properties.Resources.Modulo_Localizacion_NombreDeLaZonaDeLaQueSeDesaMostrarLasLocalizac_Etc;
                configBuscador.CamposBusqueda.Add(new PGCampoBusqueda_SiNo("Dentro", Properties.Resources.Acciones_Apartado_DentroDelCentro));
                configBuscador.CamposBusqueda.Last().TextoAyuda = Properties.Resources.Modulo_Localizacion_IndicaSiElElementoALocalizarDebeEstarEnElCentr_Etc;
                // The type combo is filled from fixed SQL rows, 1 Cliente, 2 Trabajador and 3
                // Recurso, and its selected ID is used for the IDTipo field.
                PGCampoBusqueda_ComboBox campoBusqueda_cmbTipo = new PGCampoBusqueda_ComboBox("IDTipo", Properties.Resources.Modulo_Localizacion_Tipo);
                campoBusqueda_cmbTipo.TextoAyuda = Properties.Resources.Modulo_Localizacion_SeleccioneElTipoDeElementoLocalizableQueDeseaM_Etc;
                campoBusqueda_cmbTipo.DataSourceSQL = @" SELECT 1 AS ID, 'Cliente' AS Nombre UNION
                                                         SELECT 2 AS ID, 'Trabajador' AS Nombre UNION
                                                         SELECT 3 AS ID, 'Recurso' AS Nombre";
                campoBusqueda_cmbTipo.DisplayMember = "Nombre";
                campoBusqueda_cmbTipo.ValueMember = "ID";
                configBuscador.CamposBusqueda.Add(campoBusqueda_cmbTipo);

                // ID and IDTipo are added with a third argument of false, while the remaining
                // columns use the two-argument form with localized headers.
                configBuscador.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                configBuscador.CamposResultado.Add(new PGCampoResultado("IDTipo", "IDTipo", false));
                configBuscador.CamposResultado.Add(new PGCampoResultado("Fecha", Properties.Resources.Modulo_Localizacion_Fecha));
                configBuscador.CamposResultado.Add(new PGCampoResultado("Tipo", Properties.Resources.Modulo_Localizacion_Tipo));
                configBuscador.CamposResultado.Add(new PGCampoResultado("Nombre", Properties.Resources.Modulo_Localizacion_Nombre));
                configBuscador.CamposResultado.Add(new PGCampoResultado("Dentro", Properties.Resources.Acciones_Apartado_DentroDelCentro));
                configBuscador.CamposResultado.Add(new PGCampoResultado("Plano", Properties.Resources.Modulo_Localizacion_Plano));
                configBuscador.CamposResultado.Add(new PGCampoResultado("Zona", Properties.Resources.Modulo_Localizacion_Zona));
                configBuscador.CamposResultado.Add(new PGCampoResultado("RecursoTag", Properties.Resources.Acciones_Apartado_Tag));

                // Rows are keyed by ID and sorted by Fecha descending, so the most recent
                // localization comes first.
                configBuscador.CampoID = "ID";
                configBuscador.CampoOrden = "Fecha";
                configBuscador.OrdenarAscendente = false;
                visor.CargarInforme(configBuscador, null);
                visor.EjecutarBusqueda();
                visor.ShowDialog();
            }
        }
        public override bool ModificaDatos { get { return false; } }
    }

    /// <summary>
    /// Lists the persons linked to a profile; here idEntidad is the profile ID used in the WHERE
    /// clause.
    /// </summary>
    public class Accion_PersonasAsociadasPerfil : PGAccionApartado
    {
        public override int IDApartado { get { return 12002; } }
        public override string Grupo { get { return Properties.Resources.Acciones_Apartado_Perfiles; } }
        public override string Nombre { get { return Properties.Resources.Acciones_Apartado_PersonasAsociadas; } }
        public override string Descripcion { get { return Properties.Resources.Acciones_Apartado_MuestraUnInformeConLasPersonasAsociadasAEstePe_Etc; } }
        public override System.Drawing.Image Imagen { get { return ContenedorCliente.CrearIconoCompuesto(PAComun.Properties.Resources.Apartado_GrupoTrabajadores, PGTipoIcono.InformesDeListados, TamañoImagenPorDefecto); } }
        public override bool RequiereIDEntidad { get { return true; } }
        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            using (PGVisorInformes visor = new PGVisorInformes() { MostrarBuscador = true, PermitirCambiarDeInforme = false })
            {
                // The shared contacts search is cast to PGConfigBuscadorSQL so its VistaSQL can be
                // replaced; any other runtime type would throw InvalidCastException.
                PGConfigBuscadorSQL configBuscador = (PGConfigBuscadorSQL)PAComun.Buscadores.DeContactos;
                configBuscador.Titulo = Properties.Resources.Acciones_Apartado_PesonasAsociadasAlPerfil;
                configBuscador.Descripcion = Properties.Resources.Acciones_Apartado_MuestraUnInformeConTodasLasPersonasAsociadasAl_Etc;
                // The profile ID is formatted into the SQL as an integer. Each LOC_Perfil_Persona
                // row is joined to a person projection whose three BIT flags are 1 when a matching
                // CLI_Cliente, TRA_Trabajador or CLI_Contacto row exists. For example, a person
                // present only in CLI_Cliente and CLI_Contacto yields EsCliente 1, EsTrabajador 0
                // and EsContacto 1.
                configBuscador.VistaSQL = string.Format(@"SELECT p.ID, p.Imagen, p.NombreCompleto, p.Documento, p.EsCliente, p.EsTrabajador, p.EsContacto
                                                          FROM LOC_Perfil_Persona pp
                                                          LEFT JOIN 
                                                          (
                                                              SELECT p.ID, I.Icono32 AS Imagen,p.NombreCompleto, p.Documento,
                                                                     CAST ((CASE WHEN c.IDPersona IS NULL THEN 0 ELSE 1 END) AS BIT ) AS EsCliente,
                                                                     CAST ((CASE WHEN t.IDPersona IS NULL THEN 0 ELSE 1 END) AS BIT ) AS EsTrabajador, 
                                                                     CAST ((CASE WHEN cc.IDPersona IS NULL THEN 0 ELSE 1 END) AS BIT ) AS EsContacto
                                                              FROM PAC_PERSONA p
                                                              LEFT JOIN PAC_TipoDocumento td ON p.IDTipoDocumento = td.ID
                                                              LEFT JOIN CLI_Cliente c ON p.ID = c.IDPersona
                                                              LEFT JOIN TRA_Trabajador t ON p.ID = t.IDPersona
                                                              LEFT JOIN CLI_Contacto cc ON p.ID = cc.IDPersona
                                                              LEFT JOIN PAC_Imagen I ON p.IDImagen = I.ID
                                                          ) AS p ON p.ID = pp.IDPersona WHERE pp.IDPerfil = {0}", idEntidad.Value);
                // The projection exposes only ID, Imagen, NombreCompleto, Documento and the three
                // flags, so the document-type search field and the TipoDocumento result column
                // inherited from the contacts search are removed.
                configBuscador.CamposBusqueda.RemoveAll(x => x.Campo == "IDTipoDocumento");                
                // Adds a yes/no filter and a result column for the EsContacto flag computed in the
                // projection.
                configBuscador.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_SiNo("EsContacto", "Es Contacto"), "Indicar si desea buscar un contacto"));
                configBuscador.CamposResultado.Add(new PGCampoResultado("EsContacto", "Es Contacto"));
                configBuscador.CamposResultado.RemoveAll(x => x.Campo == "TipoDocumento");
              
                // The search is set to run at start and is also run explicitly before ShowDialog,
                // sorted by NombreCompleto ascending.
                configBuscador.BuscarAlIniciar = true;
                configBuscador.CampoOrden = "NombreCompleto";
                configBuscador.OrdenarAscendente = true;
                configBuscador.BusquedaPorCamposActiva = true;
                visor.CargarInforme(configBuscador, null);
                // The viewer title and description are copied from the configuration after
                // CargarInforme, using the texts assigned above.
                visor.Titulo = configBuscador.Titulo;
                visor.Descripcion = configBuscador.Descripcion;
                visor.EjecutarBusqueda();
                visor.ShowDialog();
            }
        }
        public override bool ModificaDatos { get { return false; } }
    }
}
