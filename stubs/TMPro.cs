// Stand-in for TextMesh Pro's UI text: it holds the string that a script sets.
namespace TMPro;

public class TextMeshProUGUI : UnityEngine.Component
{
    public string text = "";
}
