// Stands in for TextMesh Pro, which cannot run here: the text on screen is written as a line.
namespace TMPro
{
    public class TMP_Text
    {
        string shown;

        public string text
        {
            get => shown;
            set => System.Console.WriteLine(shown = value);
        }
    }
}
