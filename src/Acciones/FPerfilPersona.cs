/*
 * Lets the user pick the shared localisation profile of one person or, when no person is given, of
 * one resource, inside a modal dialog. On load it fills the combo with the non-individual profiles
 * and preselects the one currently linked. When the dialog closes with OK, the choice is written
 * back through the same data context. The link row is changed, inserted, or deleted when the none
 * entry is picked. DialogoModal must be assigned for the choice to be saved, and IDPersona or
 * IDRecurso must be set before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BD;
using PGNucleo;
using Modulo_Localizacion.Properties;

namespace Modulo_Localizacion
{
    public partial class FPerfilPersona : UserControl
    {
        #region | Privadas |

        private PGDialogoModal _DialogoModal;
        private readonly BDDataContext _DC = new BDDataContext();

        #endregion

        #region | Públicas |

        public int? IDPersona { get; set; }
        public int? IDRecurso { get; set; }
        public ContenedorCliente ContenedorCliente { get; set; }

        public PGDialogoModal DialogoModal
        {
            get { return _DialogoModal; }
            set
            {
                _DialogoModal = value;
                // This subscription is what makes the choice get saved when the dialog closes, and
                // each assignment adds another handler.
                _DialogoModal.FormClosing += DialogoModal_FormClosing;
            }
        }

        #endregion

        public FPerfilPersona()
        {
            InitializeComponent();
            _LPerfil.Text = Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion;
        }

        #region | Eventos |

        private void FPerfilPersona_Load(object sender, EventArgs e)
        {
            List<LOC_Perfil> perfiles = _DC.LOC_Perfils.Where(p => !p.EsIndividual).OrderBy(p => p.Nombre).ToList();
            // With no shared profile to offer, the dialog is cancelled, which needs DialogoModal
            // already assigned.
            if (perfiles.Count == 0)
            {
                PGMessageBox.Avisar(Resources.Acciones_Apartado_NoExistenPerfilesDeLocalizacionParaCrearUnoVay_Etc, Resources.Entidad_PerfilLocalizacion_PerfilDeLocalizacion);
                DialogoModal.DialogResult = DialogResult.Cancel;
                return;
            }
            // The placeholder sits at index 0 with its ID left unset. Asignar takes ID 0 as no
            // profile, so accepting it removes the link.
            perfiles.Insert(0, new LOC_Perfil { Nombre = "(" + Resources.Acciones_Apartado_NingunoSeleccionado + ")" });
            _CBPerfil.DisplayMember = "Nombre";
            _CBPerfil.DataSource = perfiles;

            // The cast to int? makes FirstOrDefault give null when the element has no link row.
            int? idPerfil = IDPersona != null
                ? _DC.LOC_Perfil_Personas.Where(pp => pp.IDPersona == IDPersona.Value).Select(pp => (int?)pp.IDPerfil).FirstOrDefault()
                : _DC.LOC_Perfil_Recursos.Where(pr => pr.IDRecurso == IDRecurso.Value).Select(pr => (int?)pr.IDPerfil).FirstOrDefault();
            // Falls back to the placeholder when there is no link or the linked profile is
            // individual, since individual profiles are not listed; for example, a person linked
            // to an individual profile shows the none entry.
            _CBPerfil.SelectedItem = perfiles.FirstOrDefault(p => p.ID == idPerfil) ?? perfiles[0];
        }

        private void DialogoModal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an accepted dialog with a selection saves; any other close leaves the data as
            // it was.
            if (DialogoModal.DialogResult != DialogResult.OK || _CBPerfil.SelectedItem == null)
                return;
            int idPerfil = ((LOC_Perfil)_CBPerfil.SelectedItem).ID;
            // A person takes precedence, so IDRecurso is used only when IDPersona is null.
            if (IDPersona != null)
                Asignar(_DC.LOC_Perfil_Personas, idPerfil, pp => pp.IDPersona == IDPersona.Value,
                    () => new LOC_Perfil_Persona { IDPersona = IDPersona.Value }, (pp, id) => pp.IDPerfil = id);
            else
                Asignar(_DC.LOC_Perfil_Recursos, idPerfil, pr => pr.IDRecurso == IDRecurso.Value,
                    () => new LOC_Perfil_Recurso { IDRecurso = IDRecurso.Value }, (pr, id) => pr.IDPerfil = id);
            // Nothing reaches the database before this call; Asignar only queues the insert,
            // delete or change on the context.
            _DC.SubmitChanges();
        }

        /// <summary>Escribe, cambia o (sin perfil, ID 0) elimina la fila del perfil del elemento.</summary>
        private static void Asignar<T>(Table<T> tabla, int idPerfil, Func<T, bool> delElemento, Func<T> nuevo, Action<T, int> ponerPerfil) where T : Entidad, new()
        {
            // The predicate is a Func, so the table's rows are enumerated and matched in memory,
            // and only the first match is handled.
            T actual = tabla.AsEnumerable().FirstOrDefault(delElemento);
            if (idPerfil == 0)
            {
                if (actual != null)
                    tabla.DeleteOnSubmit(actual);
                return;
            }
            // For example, a person with no link who picks profile 5 gets a new row, while one
            // already linked to profile 3 has that row changed to 5.
            if (actual == null)
            {
                actual = nuevo();
                tabla.InsertOnSubmit(actual);
            }
            ponerPerfil(actual, idPerfil);
        }

        #endregion
    }
}
