// Stand-in for the engine's text package (TMPro): a label with its text.
namespace TMPro;

public class TextMeshProUGUI
{
    public string text;
}
