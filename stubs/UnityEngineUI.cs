// Stand-in for Unity's UI library (UnityEngine.UI): a Text keeps its string; the host shows it.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
