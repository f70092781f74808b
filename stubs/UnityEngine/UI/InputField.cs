// Stand-in for the Unity engine: a UI text entry; setting its text raises onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        string value = "";

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return value; }
            set
            {
                string next = value ?? "";
                if (next == this.value)
                {
                    return;
                }
                this.value = next;
                onValueChanged.Invoke(next);
            }
        }
    }
}
