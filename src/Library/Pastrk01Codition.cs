/*
 * Public option fields only; PTag_style defaults to MM, Time_tages and drawTag to type defaults.
 */
namespace Library
{
    public class Pastrk01Codition
    {
        public int Time_tages;
        public string catpst = "";
        public bool drawTag;
        public PastrkTagStyle PTag_style = PastrkTagStyle.MM;
    }
}
