// Stand-in for the maker's common library PAComun: the plan viewer. It draws a plan's picture scaled to fit, with
// the zones that lie on it and the SCN scene above them, and tells when a zone of the shown plan is clicked.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BD;
using PGNucleo.SCN;

namespace PAComun.Zonas
{
    public class PAVisorPlano : UserControl
    {
        private readonly Label _Barra = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.FromArgb(221, 231, 245) };
        private List<PLA_Zona> _Zonas = new List<PLA_Zona>();
        private Image _Imagen;

        public delegate void ZonaSeleccionadaCambiada_Delegate(object sender, PLA_Zona zona);
        public event ZonaSeleccionadaCambiada_Delegate OnZonaSeleccionadaCambiada;

        public PAVisorPlano()
        {
            ControlEscena = new ControlEscena { Dock = DockStyle.Fill };
            ControlEscena.DibujarFondo += (s, e) => DibujarPlano(e.Graphics);
            ControlEscena.MouseClick += (s, e) => ClickEnPlano(e.Location);
            ControlEscena.MouseMove += (s, e) => OnMouseMove(e);
            Controls.Add(ControlEscena);
            Controls.Add(_Barra);
        }

        public ControlEscena ControlEscena { get; }
        public Escena Escena => ControlEscena.Escena;
        public bool Iniciado { get; private set; }
        public bool AutoAjustar { get { return ControlEscena.AutoAjustar; } set { ControlEscena.AutoAjustar = value; } }
        public bool MostrarBarraControles { get { return _Barra.Visible; } set { _Barra.Visible = value; } }
        public string TituloVisor { get { return _Barra.Text; } set { _Barra.Text = ControlEscena.Titulo = value; ControlEscena.Invalidate(); } }
        public PLA_Zona BDZonaPlanoRaiz { get; private set; }
        public PLA_Zona BDZonaPlanoActual { get; private set; }
        public PLA_Zona BDZonaSeleccionada { get; set; }

        public void Iniciar(List<PLA_Zona> zonas)
        {
            _Zonas = zonas;
            BDZonaPlanoRaiz = zonas.Where(z => z.EsPlano && z.IDZonaPadre == null).OrderBy(z => z.ID).FirstOrDefault();
            Iniciado = true;
        }

        private IEnumerable<PLA_Zona> Hijas(PLA_Zona zona) => _Zonas.Where(z => z.IDZonaPadre == zona.ID).OrderBy(z => z.ID);

        /// <summary>The first plan below the zone, nearest first.</summary>
        public PLA_Zona ZonaPrimerPlanoHijo(PLA_Zona zona)
        {
            List<PLA_Zona> nivel = Hijas(zona).ToList();
            while (nivel.Count > 0)
            {
                PLA_Zona plano = nivel.FirstOrDefault(z => z.EsPlano);
                if (plano != null)
                    return plano;
                nivel = nivel.SelectMany(Hijas).ToList();
            }
            return null;
        }

        /// <summary>The zones drawn on a plan: those below it down to the next plans (which are drawn too).</summary>
        private List<PLA_Zona> ZonasEnPlano(PLA_Zona plano)
        {
            List<PLA_Zona> zonas = new List<PLA_Zona>();
            foreach (PLA_Zona z in Hijas(plano))
            {
                zonas.Add(z);
                if (!z.EsPlano)
                    zonas.AddRange(ZonasEnPlano(z));
            }
            return zonas.Where(z => z.X != null && z.Y != null && z.Ancho != null && z.Alto != null).ToList();
        }

        private static RectangleF Rectangulo(PLA_Zona z) => new RectangleF((float)z.X, (float)z.Y, (float)z.Ancho, (float)z.Alto);

        public void MostrarPlano(PLA_Zona zona) { MostrarPlano(zona, true); }

        /// <summary>Shows the plan and selects it; with notificar, raises OnZonaSeleccionadaCambiada.</summary>
        public void MostrarPlano(PLA_Zona zona, bool notificar)
        {
            BDZonaPlanoActual = zona;
            BDZonaSeleccionada = zona;
            PAC_Imagen imagen = zona.PAC_Imagen;
            _Imagen = imagen?.LeerImagen();
            SizeF tam = imagen?.TamX != null && imagen.TamY != null ? new SizeF(imagen.TamX.Value, imagen.TamY.Value) : _Imagen?.Size ?? new Size(1000, 1000);
            Escena.ObjetoRaiz = new SCNObjeto { ID = "PLANO", Area = new RectangleF(PointF.Empty, tam), Seleccionable = false };
            TituloVisor = zona.Nombre;
            if (notificar)
                OnZonaSeleccionadaCambiada?.Invoke(this, zona);
            ControlEscena.Invalidate();
        }

        private void DibujarPlano(Graphics g)
        {
            RectangleF area = Escena.ObjetoRaiz.Area;
            if (_Imagen != null)
                g.DrawImage(_Imagen, area);
            else
                g.FillRectangle(Brushes.WhiteSmoke, area);
            float grosor = area.Width / 300;
            using (Font fuente = new Font(Font.FontFamily, area.Width / 60))
                foreach (PLA_Zona z in ZonasEnPlano(BDZonaPlanoActual))
                {
                    RectangleF r = Rectangulo(z);
                    Color color = z == BDZonaSeleccionada ? Color.OrangeRed : z.EsPlano ? Color.SteelBlue : Color.Gray;
                    using (Brush relleno = new SolidBrush(Color.FromArgb(z.EsPlano ? 40 : 20, color)))
                        g.FillRectangle(relleno, r);
                    using (Pen borde = new Pen(color, grosor))
                        g.DrawRectangle(borde, r.X, r.Y, r.Width, r.Height);
                    using (Brush texto = new SolidBrush(color))
                        g.DrawString(z.Nombre, fuente, texto, r.X + grosor, r.Y + grosor);
                }
        }

        private void ClickEnPlano(Point pixel)
        {
            if (BDZonaPlanoActual == null)
                return;
            PointF punto = Escena.ObjetoRaiz.PuntoPixelAObjeto(pixel);
            PLA_Zona zona = ZonasEnPlano(BDZonaPlanoActual).Where(z => Rectangulo(z).Contains(punto)).OrderBy(z => z.Ancho * z.Alto).FirstOrDefault();
            if (zona == null)
                return;
            BDZonaSeleccionada = zona;
            ControlEscena.Invalidate();
            OnZonaSeleccionadaCambiada?.Invoke(this, zona);
        }
    }
}
