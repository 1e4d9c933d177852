/*
 * Draws a route as dotted orange lines through Puntos, marks each point with a disc, and maps a
 * pixel back to one of those points. A null entry in Puntos splits the route into separate
 * stretches. DibujarObjeto sets _Radio, which PuntoRutaDePixel then uses, so hit testing depends
 * on the last drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Collections.Generic;

using PGNucleo.SCN;

namespace Modulo_Localizacion.MonitorLocalizacion
{
    class SCNObjeto_Ruta:SCNObjeto
    {
        /// <summary>
        /// Route points in object coordinates; a null entry breaks the line between its neighbours.
        /// </summary>
        public List<PointF?> Puntos = new List<PointF?>();

        /// <summary>
        /// Marker radius from the last drawing; it is 0 before any drawing, so no point can be hit
        /// then.
        /// </summary>
        private float _Radio;
        public const float FactorAreaPadre = 0.006f;


        /// <summary>
        /// Returns the first point whose square of side 2*_Radio contains the pixel once converted
        /// to object coordinates, or null if none does.
        /// </summary>
        public PointF? PuntoRutaDePixel(Point pixel)
        {            
            PointF p_objeto = PuntoPixelAObjeto(pixel);

            return Puntos.FirstOrDefault(p => p.HasValue && (new RectangleF(p.Value.X - _Radio, p.Value.Y - _Radio, 2 * _Radio, 2 * _Radio)).Contains(p_objeto));
        }


        protected override void  DibujarObjeto(Graphics g, Rectangle area)
        {
            // With fewer than two entries nothing is drawn, and _Radio keeps its previous value.
            if (Puntos.Count < 2)
                return;

            //Dibujar los puntos
            _Radio = Math.Max(Padre.Area.Width, Padre.Area.Height) * FactorAreaPadre;

            Pen p_ruta = new Pen(Color.Orange, 0.8f*_Radio);

            Pen p_rutaini = new Pen(Color.LightGreen, 0.5f * _Radio);
            Pen p_rutafin = new Pen(Color.Red, 0.5f * _Radio);

            p_ruta.DashStyle = DashStyle.Dot;
            PointF? p_anterior = null;

            for (int i = 0; i < Puntos.Count; i++)
            {
                // A line is drawn only when both this entry and the previous one have values.
                if(Puntos[i].HasValue && p_anterior.HasValue)
                    g.DrawLine(p_ruta, p_anterior.Value, Puntos[i].Value);

                if (Puntos[i].HasValue)
                    p_anterior = Puntos[i];
                else
                    p_anterior = null;
            }

            RectangleF r = new RectangleF();
            for (int i = 0; i < Puntos.Count; i++)
            {
                if (Puntos[i].HasValue)
                {
                    r.X = Puntos[i].Value.X - _Radio;
                    r.Y = Puntos[i].Value.Y - _Radio;
                    r.Width = 2 * _Radio;
                    r.Height = 2 * _Radio;

                    g.FillEllipse(Brushes.Black, r);

                    RectangleF r2 = r;
                    r2.Inflate(_Radio * 0.5f, _Radio * 0.5f);

                    // The ring r2 reaches 1.5 radii and the inner disc 0.6 radii, which leaves a
                    // black border around the coloured centre.
                    r.Inflate(-(_Radio / 2.5f), -(_Radio / 2.5f));

                    // The marker is green with a ring when the entry before is null, otherwise red
                    // with a ring when the entry after is null, otherwise white. The first and
                    // last entries are not checked on their outer side.
                    if (i > 0)
                    {
                        if (!Puntos[i - 1].HasValue)
                        {
                            g.FillEllipse(Brushes.LightGreen, r);
                            g.DrawEllipse(p_rutaini, r2);
                            continue;
                        }
                    }
                    if (i + 1 < Puntos.Count)
                    {
                        if (!Puntos[i + 1].HasValue)
                        {
                            g.FillEllipse(Brushes.Red, r);
                            g.DrawEllipse(p_rutafin, r2);
                            continue;
                        }
                    }
                    g.FillEllipse(Brushes.White, r);
                }
            }
            p_ruta.Dispose();
            p_rutaini.Dispose();
            p_rutafin.Dispose();
        }
    }
}
