/*
 * Plain holder for one photo's fields, all stored as strings, including Id and Date. Any parsing
 * or validation is left to the code that fills or reads it.
 */
using System.Web;

namespace AlreRex
{
    public class Image
    {
        private string id, name, title, genre, album, tags, date;

        public string Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Title { get => title; set => title = value; }
        public string Genre { get => genre; set => genre = value; }
        public string Album { get => album; set => album = value; }
        public string Tags { get => tags; set => tags = value; }
        public string Date { get => date; set => date = value; }
    }
}
