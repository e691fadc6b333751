// Stand-in for TextMesh Pro's UI text: it keeps the text it is given, for the example to show.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text { get; private set; } = "";

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }
}
