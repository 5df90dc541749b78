using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace lorreBex.tool
{
    public class GuiTool
    {
        private ComponentResourceManager m_res;
        public GuiTool(Form _res) { m_res = new ComponentResourceManager(_res.GetType()); }

        public GuiTool(UserControl _res) { m_res = new ComponentResourceManager(_res.GetType()); }

        public T MouseEnter<T>(T _item) where T : Control
        {
            T _data = _item;
            try
            {
                if (_item.GetType() == typeof(PictureBox))
                {
                    (_item as PictureBox).Image = Brightness((_item as PictureBox).Image, 0.95f);
                }
                else
                {
                    _item.BackgroundImage = Brightness(_item.BackgroundImage, 0.95f);
                }
            }
            catch { }
            return _data;
        }

        public T MouseDown<T>(T _item) where T : Control	
        {
            T _data = _item;
            try
            {
                if (_item.GetType() == typeof(PictureBox))
                {
                    (_item as PictureBox).Image = Brightness((_item as PictureBox).Image, 0.9f);
                }
                else
                {
                    _item.BackgroundImage = Brightness(_item.BackgroundImage, 0.9f);
                }
            }
            catch { }
            return _data;
        }

        public T MouseLeave<T>(T _item) where T : Control	
        {
            T _data = _item;
            try
            {
                if (_item.GetType() == typeof(PictureBox))
                {
                    (_item as PictureBox).Image = (Image)m_res.GetObject(_item.Name + ".Image");
                }
                else
                {
                    _item.BackgroundImage = (Image)m_res.GetObject(_item.Name + ".BackgroundImage");
                }
            }
            catch{ }
            return _data;
        }

        private Bitmap Brightness(Image image, Single brightness)									
        {
            Single value = brightness;
            Rectangle rect = new Rectangle();
            Point[] points = null;
            Bitmap bitmap = null;

            ColorMatrix colorMatrix = new ColorMatrix(new float[][]
            {
                new float[] {value, 0, 0, 0, 0},
                new float[] {0, value, 0, 0, 0},
                new float[] {0, 0, value, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });

            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(colorMatrix);

            if (image != null)
            {
                points = new[]
                {
                    new Point(0, 0),
                    new Point(image.Width, 0),
                    new Point(0, image.Height),
                };

                rect = new Rectangle(0, 0, image.Width, image.Height);
                bitmap = new Bitmap(image.Width, image.Height);

                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.DrawImage(image, points, rect, GraphicsUnit.Pixel, attributes);
                }
            }

            return bitmap;
        }
    }
}
