/*
 * Provides a placement grid over a diagram panel: it snaps pixel points to grid points a set
 * number of millimetres apart, maps grid indices back to pixels, and draws the grid lines and the
 * millimetre rulers. Every conversion goes through the panel's PixToMm and MmToPix, so each snap
 * converts pixels to millimetres, rounds there and converts back. The number of grid points per
 * axis is recomputed whenever the spacing is set or the panel is resized, and the indexer's bounds
 * follow the latest of these.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    class UmistovaciMrizka : IUmistovaciMrizka, IKresleny
    {
        /// <summary>
        /// This is the panel whose size, zoom, font and unit conversions the members rely on.
        /// </summary>
        PanelVyvojovehoDiagramu vd;

        int vzdalenostBoduMrizky;
        int rozmerOsyX;
        int rozmerOsyY;

        public UmistovaciMrizka(PanelVyvojovehoDiagramu vd)
        {
            this.vd = vd;
            // Keeps RozmerOsyX and RozmerOsyY in step with the panel size.
            vd.SizeChanged += new EventHandler(vd_SizeChanged);
        }

        void vd_SizeChanged(object sender, EventArgs e)
        {
            prepocitejRozmery();
        }

        #region IUmistovaciMrizka Members

        public void ObnovPravitka(Graphics grfx)
        {
            int x = 0;
            int y = 0;
            float sirka = vd.Width;
            float vyska = vd.Height;

            // Both rulers are drawn in millimetres scaled by the panel zoom, starting from an
            // untransformed origin.
            grfx.ResetTransform();
            grfx.PageUnit = GraphicsUnit.Millimeter;
            grfx.PageScale = vd.ZoomFaktor;

            kresliVodorovnePravitko(grfx, new RectangleF(x, 0, sirka - x, 2));
            kresliSvislePravitko(grfx, new RectangleF(0, y, 2, vyska - y));
        }

        private void kresliSvislePravitko(Graphics grfx, RectangleF r)
        {
            Pen pr = new Pen(Color.Black, 0.15f);
            Brush brush = new SolidBrush(Color.Black);
            float minimumX = 0;
            float minimumY = r.Y;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            // There is one tick per unit along the ruler. Every 10th tick spans the full width and
            // is labelled i/10, every 5th spans half, and the rest span a third; for example, i =
            // 25 gives a half tick and i = 30 a full tick labelled 3.
            for (int i = 1; i < (int)Math.Round(r.Height); i++)
            {
                if (i % 10 == 0)
                {
                    grfx.DrawLine(pr, new PointF(minimumX, minimumY + i), new PointF(minimumX + (r.Width), minimumY + i));
                    // The label is drawn at the tick's outer end, centred horizontally on that
                    // point.
                    grfx.DrawString((i / 10).ToString(), vd.Font, brush, new PointF(minimumX + (r.Width), minimumY + i), sf);
                }
                else if (i % 5 == 0)
                {
                    grfx.DrawLine(pr, new PointF(minimumX, minimumY + i), new PointF(minimumX + (r.Width / 2), minimumY + i));
                }
                else
                {
                    grfx.DrawLine(pr, new PointF(minimumX, minimumY + i), new PointF(minimumX + (r.Width / 3), minimumY + i));
                }

            }
            pr.Dispose();
            brush.Dispose();
            sf.Dispose();
        }

        private void kresliVodorovnePravitko(Graphics grfx, RectangleF r)
        {
            Pen pr = new Pen(Color.Black, 0.15f);
            Brush brush = new SolidBrush(Color.Black);
            float minimumX = r.X;
            float minimumY = 0;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            // Same tick pattern as the vertical ruler, laid along the top edge.
            for (int i = 1; i < (int)Math.Round(r.Width); i++)
            {
                if (i % 10 == 0)
                {
                    grfx.DrawLine(pr, new PointF(minimumX + i, minimumY), new PointF(minimumX + i, minimumY + r.Height));
                    grfx.DrawString((i / 10).ToString(), vd.Font, brush, new PointF(minimumX + i, minimumY + (r.Height)), sf);
                }
                else if (i % 5 == 0)
                {
                    grfx.DrawLine(pr, new PointF(minimumX + i, minimumY), new PointF(minimumX + i, minimumY + (r.Height / 2)));
                }
                else
                {
                    grfx.DrawLine(pr, new PointF(minimumX + i, minimumY), new PointF(minimumX + i, minimumY + (r.Height / 3)));
                }

            }
            pr.Dispose();
            brush.Dispose();
            sf.Dispose();
        }

        public void Kresli(System.Drawing.Graphics grfx, System.Drawing.Pen pero, System.Drawing.Brush stetec)
        {
            float sirka = vd.Width;
            float vyska = vd.Height;

            grfx.PageUnit = GraphicsUnit.Millimeter;
            grfx.PageScale = vd.ZoomFaktor;

            int vyskaPanelu = vd.Height;
            int sirkaPanelu = vd.Width;
            // Lines are spaced by a fixed 10 page units and run across the panel's Width and
            // Height values.
            int rozestup = 10;

            for (int hor = rozestup; hor < vyskaPanelu; hor += rozestup)
                grfx.DrawLine(pero, 0, hor, sirka, hor);

            for (int ver = rozestup; ver < sirkaPanelu; ver += rozestup)
                grfx.DrawLine(pero, ver, 0, ver, vyska);

        }

        public int RozmerOsyX
        {
            get { return rozmerOsyX; }
            private set { rozmerOsyX = value; }
        }

        public int RozmerOsyY
        {
            get { return rozmerOsyY; }
            private set { rozmerOsyY = value; }
        }

        public System.Drawing.Point this[int x, int y]
        {
            get
            {
                // Indices run from 0 to RozmerOsyX or RozmerOsyY inclusive, and anything outside
                // that range throws.
                if(x > RozmerOsyX || y > RozmerOsyY || x < 0 || y < 0)
                    throw new Exception();
                // For example, index (3, 2) with 10 mm spacing gives the pixel position of (30 mm,
                // 20 mm).
                return new Point(vd.MmToPix(x * VzdalenostBoduMrizky), vd.MmToPix(y * VzdalenostBoduMrizky));
            }
        }

        public int VzdalenostBoduMrizky
        {
            get
            {
                return vzdalenostBoduMrizky;
            }
            set
            {
                vzdalenostBoduMrizky = value;
                prepocitejRozmery();
            }
        }

        private void prepocitejRozmery()
        {
            // The result is truncated to whole grid steps; for example, a panel 215 mm wide with
            // 10 mm spacing gives 21.
            RozmerOsyX = (int)(vd.PixToMm(vd.Width) / VzdalenostBoduMrizky);
            RozmerOsyY = (int)(vd.PixToMm(vd.Height) / VzdalenostBoduMrizky);
        }

        public Point NejblizsiBodMrizky(Point bod, Smer smer)
        {
            // Starts from the nearest grid point. If that point is not strictly beyond bod in the
            // requested direction, it moves one spacing further. For example, with 10 mm spacing,
            // 12 mm and OsaXPlus snaps to 10, which is not past 12, so the result is 20 mm.
            Point b = NejblizsiBodMrizky(bod);
            Point v = Point.Empty;

            switch (smer)
            {
                case Smer.OsaXPlus:
                    // The step is converted to pixels on its own, so the result is the snapped
                    // pixel position plus MmToPix of the spacing.
                    if(b.X <= bod.X)
                        b.X += vd.MmToPix(VzdalenostBoduMrizky);
                    v = new Point(b.X,b.Y);                    
                    break;
                case Smer.OsaXMinus:
                    if (b.X >= bod.X)
                        b.X -= vd.MmToPix(VzdalenostBoduMrizky);
                    v = new Point(b.X, b.Y);
                    break;
                case Smer.OsaYPlus:
                    if (b.Y <= bod.Y)
                        b.Y += vd.MmToPix(VzdalenostBoduMrizky); ;
                    v = new Point(b.X, b.Y);
                    break;
                case Smer.OsaYMinus:
                    if (b.Y >= bod.Y)
                        b.Y -= vd.MmToPix(VzdalenostBoduMrizky);
                    v = new Point(b.X, b.Y);
                    break;
                default:
                    return Point.Empty;
            }

            return v;
        }

        public Point NejblizsiBodMrizky(Point bod)
        {
            int mmX = (int)Math.Round(vd.PixToMm(bod.X));
            int mmY = (int)Math.Round(vd.PixToMm(bod.Y));

            // A spacing of zero makes these remainders throw DivideByZeroException.
            int zbytekMmX = mmX % VzdalenostBoduMrizky;
            int zbytekMmY = mmY % VzdalenostBoduMrizky;

            // For an odd spacing the half is rounded up; for example 5 gives 2.5, which rounds to 3,
            // so 12 mm goes to 10 and 13 mm to 15.
            float polovinaVzdalenosti = (float)Math.Round(VzdalenostBoduMrizky / 2.0f, MidpointRounding.AwayFromZero);
            if (zbytekMmX < polovinaVzdalenosti)
                mmX -= zbytekMmX;
            else
                mmX += (VzdalenostBoduMrizky - zbytekMmX);

            if (zbytekMmY < polovinaVzdalenosti)
                mmY -= zbytekMmY;
            else
                mmY += (VzdalenostBoduMrizky - zbytekMmY);

            return new Point(vd.MmToPix(mmX), vd.MmToPix(mmY));
        }

        public Point IndexNejblizsihoBoduMrizky(Point bod)
        {
            // Coordinates are first rounded to whole millimetres, as in NejblizsiBodMrizky. A
            // point exactly halfway, such as 15 mm with 10 mm spacing, goes to index 2.
            float mmX = (float)Math.Round(vd.PixToMm(bod.X));
            float mmY = (float)Math.Round(vd.PixToMm(bod.Y));

            // The index is rounded to the nearest grid line; for example 19 mm with a 10 mm spacing
            // gives index 2.
            int indexMrizkyX = (int)Math.Round(mmX / VzdalenostBoduMrizky, MidpointRounding.AwayFromZero);
            int indexMrizkyY = (int)Math.Round(mmY / VzdalenostBoduMrizky, MidpointRounding.AwayFromZero);

            return new Point(indexMrizkyX, indexMrizkyY);
        }

        #endregion
    }
}
