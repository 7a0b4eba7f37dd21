/*
 * Holds a height and a width; the empty constructor leaves both at zero. The two-argument
 * constructor takes height first.
 */
using System.Web;

namespace AlreRex
{
    public class ImageSize
    {
        public ImageSize()
        {

        }

        public ImageSize(int height, int width)
        {
            Height = height;
            Width = width;
        }

        private int height;
        private int width;
        public int Height { get => height; set => height = value; }
        public int Width { get => width; set => width = value; }
    }
}
