// Stand-in for UnityEngine.UI.InputField: it holds its text, and the scene wires its end-of-edit
// listeners to script methods; the start ends an edit by setting the text and invoking them.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;

        public UnityEvent<string> onEndEdit { get; } = new UnityEvent<string>();

        /// <summary>Gives the field the keyboard; the host types into a field by its name, so there is no focus to keep.</summary>
        public void ActivateInputField()
        {
        }
    }
}
