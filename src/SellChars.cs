/*
 * Groups an ImageSize with integer Length and Price values, with no validation. Size stays null
 * until it is assigned.
 */
using System.Web;

namespace AlreRex
{
    public class SellChars
    {
        private ImageSize size;
        private int length;
        private int price;

        public ImageSize Size { get => size; set => size = value; }
        public int Length { get => length; set => length = value; }
        public int Price { get => price; set => price = value; }
    }
}
