/*
 * Wraps one LOC_Perfil row in the shared data context DC for the entity layer. NuevoBD or CargarBD
 * fills _PerfilBD. ID and NombreElemento read that row and return null or an empty string until it
 * is set.
 */
using System.Data.Linq;
using System.Linq;

using PGNucleo.Clases.Areas.PGBuscador;
using PAComun;

namespace Modulo_Localizacion.Apartado_PerfilLocalizacion
{
    class Entidad_PerfilLocalizacion:PGNucleo.PGEntidadBD
    {
         /// <summary>
         /// The current row; it is null before NuevoBD or CargarBD runs, or when CargarBD finds no
         /// matching ID.
         /// </summary>
         internal BD.LOC_Perfil _PerfilBD;

        ////////////////////////////////////////////////////
        //BD
        public override void NuevoBD()
        {
            _PerfilBD = new BD.LOC_Perfil();
            // This only queues the insert; the row is written when the context's SubmitChanges
            // runs.
            DC.LOC_Perfils.InsertOnSubmit(_PerfilBD);
        }

        public override void CargarBD(int id)
        {
            DataLoadOptions load_options = new DataLoadOptions();
            load_options.LoadWith<BD.LOC_Perfil>(p => p.LOC_Perfil_Zonas);
            load_options.LoadWith<BD.PLA_Zona>(p => p.PLA_TipoZona);
            load_options.LoadWith<BD.LOC_Perfil>(p => p.LOC_Perfil_GrupoAcompañAntes);
            // LINQ to SQL accepts LoadOptions only before the context has run a query, so this
            // must come before the lookup. The profile's zones, each zone's type and the companion
            // groups are then fetched with the profile.
            DC.LoadOptions = load_options;

            this._PerfilBD = DC.LOC_Perfils.FirstOrDefault(p => p.ID == id);
        }

        public override int? ID
        {
            get
            {
                if (_PerfilBD == null)
                    return null;

                return _PerfilBD.ID;
            }
        }

        public override PGConfigBuscador ConfiguracionBuscador
        {
            get { return Buscadores.DePerfilesDeLocalizacion(); }
        }

        public override bool Eliminar(int id)
        {
            BD.LOC_Perfil perfil_bd;

            // The row is looked up by id rather than taken from _PerfilBD, so no earlier load is
            // needed.
            perfil_bd = DC.LOC_Perfils.FirstOrDefault(p => p.ID == id);

            if (perfil_bd != null)
            {
                DC.LOC_Perfils.DeleteOnSubmit(perfil_bd);
                // SubmitChanges saves every pending change in DC, not only this delete.
                DC.SubmitChanges();

                return true;
            }

            return false;
        }

        public override void Validar()
        { }


        ////////////////////////////////////////////////////
        //GUI
        public override string NombreTipo
        {
            get { return Properties.Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion; }
        }

        public override string NombreElemento
        {
            get
            {
                if (_PerfilBD == null)
                    return "";

                return _PerfilBD.Nombre;
            }
        }
    }
}
