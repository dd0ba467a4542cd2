// Stand-in for the Unity engine: the TextMesh Pro text that the scripts write their scores and wins to.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";
    }
}
