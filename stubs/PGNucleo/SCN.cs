// Stand-in for the maker's framework PGNucleo: the SCN scene (objects in plan units drawn on a control with the
// plan-to-pixel transform, hit tests on click and move).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace PGNucleo.SCN
{
    public class Escena
    {
        private SCNObjeto _ObjetoRaiz;

        /// <summary>Plan-to-pixel transform: pixel = plan * Escala + Desplazamiento.</summary>
        internal float Escala = 1;
        internal PointF Desplazamiento;

        public SCNObjeto ObjetoRaiz
        {
            get { return _ObjetoRaiz; }
            set { _ObjetoRaiz = value; if (value != null) value.EscenaRaiz = this; }
        }

        public List<SCNObjeto> Objetos => ObjetoRaiz == null ? new List<SCNObjeto>() : new[] { ObjetoRaiz }.Concat(ObjetoRaiz.Descendientes).ToList();

        /// <summary>The objects from the top one down (the root, drawn first, last).</summary>
        public List<SCNObjeto> ObjetosZInverso => Objetos.Where(o => o != ObjetoRaiz).OrderByDescending(o => o.Z).Concat(Objetos.Take(1)).ToList();

        public void AñadirObjeto(SCNObjeto objeto, SCNObjeto padre)
        {
            padre.AñadirHijo(objeto);
        }

        public Matrix Transformacion => new Matrix(Escala, 0, 0, Escala, Desplazamiento.X, Desplazamiento.Y);
    }

    public class SCNObjeto
    {
        private readonly List<SCNObjeto> _Hijos = new List<SCNObjeto>();
        internal Escena EscenaRaiz;

        public string ID { get; set; }
        public RectangleF Area { get; set; }
        public float X => Area.X;
        public float Z { get; set; }
        public bool Visible { get; set; } = true;
        public bool Seleccionado { get; set; }
        public bool Seleccionable { get; set; } = true;
        public SCNObjeto Padre { get; private set; }
        public Escena Escena => Padre != null ? Padre.Escena : EscenaRaiz;

        /// <summary>All the objects below this one, as a copy (the caller may remove them while it loops).</summary>
        public List<SCNObjeto> Descendientes => _Hijos.SelectMany(h => new[] { h }.Concat(h.Descendientes)).ToList();

        public void AñadirHijo(SCNObjeto hijo)
        {
            hijo.Eliminar();
            hijo.Padre = this;
            _Hijos.Add(hijo);
        }

        public void Eliminar()
        {
            if (Padre != null)
                Padre._Hijos.Remove(this);
            Padre = null;
        }

        public PointF PuntoPixelAObjeto(Point pixel)
        {
            Escena e = Escena;
            if (e == null)
                return pixel;
            return new PointF((pixel.X - e.Desplazamiento.X) / e.Escala, (pixel.Y - e.Desplazamiento.Y) / e.Escala);
        }

        public bool ContienePixel(Point pixel)
        {
            return Area.Contains(PuntoPixelAObjeto(pixel));
        }

        /// <summary>Draws the object in plan units: the graphics carries the plan-to-pixel transform.</summary>
        protected virtual void DibujarObjeto(Graphics g, Rectangle area) { }

        internal void Dibujar(Graphics g)
        {
            if (!Visible)
                return;
            DibujarObjeto(g, Rectangle.Round(Area));
            foreach (SCNObjeto hijo in _Hijos.OrderBy(h => h.Z).ToList())
                hijo.Dibujar(g);
        }
    }

    /// <summary>A figure on the plan: its picture in Area, framed in its Color; a selected one stands out.</summary>
    public class SCNObjeto_Alarma : SCNObjeto
    {
        public Image Imagen { get; set; }
        public Color Color { get; set; }
        public double FactorBrilloOscuro { get; set; }

        protected override void DibujarObjeto(Graphics g, Rectangle area)
        {
            RectangleF r = Area;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            float borde = r.Width * (Seleccionado ? 0.12f : 0.06f);
            using (Brush fondo = new SolidBrush(Seleccionado ? RGBHSL.SetBrightness(Color, 0.85) : Color.White))
                g.FillEllipse(fondo, r);
            if (Imagen != null)
                g.DrawImage(Imagen, RectangleF.Inflate(r, -r.Width * 0.15f, -r.Height * 0.15f));
            using (Pen p = new Pen(Seleccionado ? Color : RGBHSL.SetBrightness(Color, FactorBrilloOscuro * Color.GetBrightness()), borde))
                g.DrawEllipse(p, r);
        }
    }

    public class ControlEscena : Control
    {
        private int _Suspendido;

        public delegate void ObjetoClick_Delegate(object sender, SCNObjeto objeto, MouseEventArgs e);
        public event ObjetoClick_Delegate OnObjetoClick;
        /// <summary>Raised before the objects are drawn, with the plan-to-pixel transform set (the plan's picture).</summary>
        public event PaintEventHandler DibujarFondo;

        public ControlEscena()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public Escena Escena { get; } = new Escena();
        public bool AutoAjustar { get; set; } = true;
        public string Titulo { get; set; }

        public void SuspenderRepintado() { _Suspendido++; }

        public void ContinuarRepintado()
        {
            if (_Suspendido > 0 && --_Suspendido == 0)
                Invalidate();
        }

        /// <summary>Fits the root's area in the control, centred (or 1:1 without AutoAjustar).</summary>
        internal void Ajustar()
        {
            SCNObjeto raiz = Escena.ObjetoRaiz;
            if (raiz == null || raiz.Area.Width <= 0 || raiz.Area.Height <= 0)
                return;
            Escena.Escala = AutoAjustar ? Math.Min(Width / raiz.Area.Width, Height / raiz.Area.Height) : 1;
            if (Escena.Escala <= 0)
                Escena.Escala = 1;
            Escena.Desplazamiento = new PointF((Width - raiz.Area.Width * Escena.Escala) / 2 - raiz.Area.X * Escena.Escala,
                (Height - raiz.Area.Height * Escena.Escala) / 2 - raiz.Area.Y * Escena.Escala);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_Suspendido > 0)
                return;
            if (Escena.ObjetoRaiz == null)
            {
                TextRenderer.DrawText(e.Graphics, Titulo, Font, ClientRectangle, Color.DimGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                return;
            }
            Ajustar();
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Transform = Escena.Transformacion;
            DibujarFondo?.Invoke(this, e);
            Escena.ObjetoRaiz.Dibujar(e.Graphics);
            e.Graphics.ResetTransform();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Ajustar();
            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Ajustar();
            base.OnMouseClick(e);
            SCNObjeto objeto = Escena.ObjetosZInverso.FirstOrDefault(o => o.Visible && (o.Seleccionable || o == Escena.ObjetoRaiz) && o.ContienePixel(e.Location));
            if (objeto != null)
                OnObjetoClick?.Invoke(this, objeto, e);
        }
    }
}
