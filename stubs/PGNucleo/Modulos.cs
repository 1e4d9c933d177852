// Stand-in for the maker's framework PGNucleo: what a plug-in module declares to the host (module, apartados,
// report views, actions) and the small drawing helpers that the module calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo
{
    public abstract class PGModulo
    {
        public abstract int ID { get; }
        public abstract string Nombre { get; }
        public abstract string Descripcion { get; }
        public abstract Image Imagen { get; }
        public abstract int Posicion { get; }
        public abstract int IDSeccion { get; }
        public virtual string NombreFicheroManual => null;
        protected virtual List<PGApartado> ListaApartados => new List<PGApartado>();
        protected virtual List<PGVistaInforme> ListaVistasInforme => new List<PGVistaInforme>();
        public virtual bool RequiereLicencia => false;
        public virtual List<int> ModulosCompañerosDeLicencia => new List<int>();

        /// <summary>What the host reads of the module.</summary>
        public List<PGApartado> Apartados => ListaApartados;
        public List<PGVistaInforme> VistasInforme => ListaVistasInforme;
    }

    public class PGApartado
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public int Posicion { get; set; }
        public bool AccesibleAUsuarioDeSistema { get; set; }
        public Type ClaseFormulario { get; set; }
        public Image Imagen { get; set; }
    }

    public class PGVistaInforme
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public PGConfigBuscador ConfigBuscador { get; set; }
    }

    public enum PGTipoIcono { MarcaDeAgua, Agregar, InformesDeListados }

    /// <summary>The host's client container, as the actions see it.</summary>
    public class ContenedorCliente
    {
        /// <summary>The picture at the given size with a small mark for its kind of icon.</summary>
        public static Image CrearIconoCompuesto(Image imagen, PGTipoIcono tipo, Size tam)
        {
            Bitmap icono = PGUtilidades.GenerarBitmapDeImagen(imagen, tam);
            using (Graphics g = Graphics.FromImage(icono))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                RectangleF marca = new RectangleF(tam.Width * 0.55f, tam.Height * 0.55f, tam.Width * 0.42f, tam.Height * 0.42f);
                if (tipo == PGTipoIcono.Agregar)
                {
                    g.FillEllipse(Brushes.ForestGreen, marca);
                    using (Pen p = new Pen(Color.White, Math.Max(1, tam.Width / 12f)))
                    {
                        g.DrawLine(p, marca.Left + marca.Width / 4, marca.Top + marca.Height / 2, marca.Right - marca.Width / 4, marca.Top + marca.Height / 2);
                        g.DrawLine(p, marca.Left + marca.Width / 2, marca.Top + marca.Height / 4, marca.Left + marca.Width / 2, marca.Bottom - marca.Height / 4);
                    }
                }
                else if (tipo == PGTipoIcono.InformesDeListados)
                {
                    g.FillRectangle(Brushes.White, marca);
                    g.DrawRectangle(Pens.DimGray, marca.X, marca.Y, marca.Width, marca.Height);
                    for (float y = marca.Top + marca.Height / 4; y < marca.Bottom - 1; y += marca.Height / 4)
                        g.DrawLine(Pens.SteelBlue, marca.Left + 2, y, marca.Right - 2, y);
                }
                else
                    using (Brush velo = new SolidBrush(Color.FromArgb(140, Color.White)))
                        g.FillRectangle(velo, 0, 0, tam.Width, tam.Height);
            }
            return icono;
        }
    }

    public abstract class PGAccionApartado
    {
        public abstract int IDApartado { get; }
        public abstract string Grupo { get; }
        public abstract string Nombre { get; }
        public abstract string Descripcion { get; }
        public abstract Image Imagen { get; }
        public abstract bool RequiereIDEntidad { get; }
        public abstract bool ModificaDatos { get; }
        public abstract void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana);

        public ContenedorCliente ContenedorCliente { get; set; }
        public Size TamañoImagenPorDefecto => new Size(32, 32);
    }

    public static class PGUtilidades
    {
        /// <summary>A bitmap of the given size with the picture fitted and centred in it (blank for no picture).</summary>
        public static Bitmap GenerarBitmapDeImagen(Image imagen, Size tam)
        {
            Bitmap b = new Bitmap(tam.Width, tam.Height);
            if (imagen == null)
                return b;
            float escala = Math.Min((float)tam.Width / imagen.Width, (float)tam.Height / imagen.Height);
            float w = imagen.Width * escala, h = imagen.Height * escala;
            using (Graphics g = Graphics.FromImage(b))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imagen, (tam.Width - w) / 2, (tam.Height - h) / 2, w, h);
            }
            return b;
        }
    }

    public static class RGBHSL
    {
        /// <summary>The same hue and saturation with the given lightness (0 black, 1 white).</summary>
        public static Color SetBrightness(Color c, double brillo)
        {
            double h = c.GetHue() / 360.0, s = c.GetSaturation(), l = Math.Max(0, Math.Min(1, brillo));
            if (s == 0)
                return Color.FromArgb(c.A, (int)(l * 255), (int)(l * 255), (int)(l * 255));
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
            Func<double, int> canal = t =>
            {
                t = t < 0 ? t + 1 : t > 1 ? t - 1 : t;
                double v = t < 1 / 6.0 ? p + (q - p) * 6 * t : t < 0.5 ? q : t < 2 / 3.0 ? p + (q - p) * (2 / 3.0 - t) * 6 : p;
                return (int)Math.Round(v * 255);
            };
            return Color.FromArgb(c.A, canal(h + 1 / 3.0), canal(h), canal(h - 1 / 3.0));
        }
    }
}
