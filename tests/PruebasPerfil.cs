/*
 * Round-trips a location profile through Entidad_PerfilLocalizacion. It creates the profile with
 * two zone rows and a companion worker group, reloads it by id in a fresh entity, edits it and
 * drops one zone row, then deletes it twice. The SQL checks confirm that removing a zone from the
 * collection deletes its row. They also confirm that Eliminar removes the profile with its zone
 * and group rows, and returns false once the id is gone.
 */
using System.Linq;
using BD;
using Modulo_Localizacion.Apartado_PerfilLocalizacion;
using Xunit;

namespace Modulo_Localizacion.Tests
{
    public class PruebasPerfil
    {
        [Fact]
        public void LaEntidadGuardaLeeCambiaYEliminaElPerfilConSusFilas()
        {
            int comedor = Datos.Zona("Comedor"), cocina = Datos.Zona("Cocina");
            int grupo = Datos.Id("INSERT INTO TRA_GrupoTrabajador (Nombre) VALUES ('Enfermería')");
            int calendario = Datos.Id("INSERT INTO PAC_Calendario (Nombre) VALUES ('Laborables')");

            var entidad = new Entidad_PerfilLocalizacion();
            entidad.NuevoBD();
            LOC_Perfil perfil = entidad._PerfilBD;
            perfil.Nombre = "Residentes";
            perfil.MaxTiempoFueraDeZonasPermitidas = 15;
            perfil.LOC_Perfil_Zonas.Add(new LOC_Perfil_Zona { Permitida = true, IDCalendario = calendario, PLA_Zona = entidad.DC.PLA_Zonas.First(z => z.ID == comedor) });
            perfil.LOC_Perfil_Zonas.Add(new LOC_Perfil_Zona { Permitida = false, MaxTiempoParaAlarma = 5, PLA_Zona = entidad.DC.PLA_Zonas.First(z => z.ID == cocina) });
            perfil.LOC_Perfil_GrupoAcompañAntes.Add(new LOC_Perfil_GrupoAcompañAnte { IDGrupoTrabajador = grupo });
            entidad.DC.SubmitChanges();
            // The id is read only after SubmitChanges has stored the new profile.
            int id = entidad.ID.Value;

            var leida = new Entidad_PerfilLocalizacion();
            leida.CargarBD(id);
            Assert.Equal("Residentes", leida.NombreElemento);
            Assert.Equal(15, leida._PerfilBD.MaxTiempoFueraDeZonasPermitidas);
            // Null fields concatenate as empty text. Cocina has no calendar, which leaves a
            // trailing space, and Comedor has no alarm time, which leaves two spaces before the
            // calendar id. OrderBy puts Cocina before Comedor whatever the load order.
            Assert.Equal(new[] { "Cocina False 5 ", "Comedor True  " + calendario },
                leida._PerfilBD.LOC_Perfil_Zonas.Select(z => z.PLA_Zona.Nombre + " " + z.Permitida + " " + z.MaxTiempoParaAlarma + " " + z.IDCalendario).OrderBy(s => s));
            Assert.Equal(new[] { grupo }, leida._PerfilBD.LOC_Perfil_GrupoAcompañAntes.Select(g => g.IDGrupoTrabajador));

            leida._PerfilBD.Nombre = "Residentes B";
            leida._PerfilBD.LOC_Perfil_Zonas.Remove(leida._PerfilBD.LOC_Perfil_Zonas.First(z => !z.Permitida));
            leida.DC.SubmitChanges();
            Assert.Equal("Residentes B", Datos.Valor("SELECT Nombre FROM LOC_Perfil WHERE ID = @p0", id));
            // One remaining row means the removed Cocina zone was deleted from the table, not just
            // detached.
            Assert.Equal(1, Datos.Cuenta("SELECT COUNT(*) FROM LOC_Perfil_Zona WHERE IDPerfil = @p0", id));

            Assert.True(new Entidad_PerfilLocalizacion().Eliminar(id));
            // One query adds the three counts, so zero means the profile, its zones and its group
            // rows are all gone.
            Assert.Equal(0, Datos.Cuenta("SELECT (SELECT COUNT(*) FROM LOC_Perfil WHERE ID = @p0) + (SELECT COUNT(*) FROM LOC_Perfil_Zona WHERE IDPerfil = @p0)" +
                " + (SELECT COUNT(*) FROM LOC_Perfil_GrupoAcompañante WHERE IDPerfil = @p0)", id));
            Assert.False(new Entidad_PerfilLocalizacion().Eliminar(id));
        }
    }
}
