// Stand-in for Unity's UI image: it holds the colour that a script sets.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color = Color.white;
}
