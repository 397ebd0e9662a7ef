// Stand-in for Unity's UI controls (UnityEngine.UI): the values these scripts read and write, drawn
// nowhere.
namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
        public float maxValue;
    }
}
