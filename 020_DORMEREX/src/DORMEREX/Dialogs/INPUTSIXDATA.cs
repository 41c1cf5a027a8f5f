namespace DORMEREX
{
    /// <summary>
    /// What an INPUT6-style dialog shows (up to six item labels, the dialog's button captions)
    /// and which button closed it: 1 for the first button, 0 when closed without one.
    /// </summary>
    internal class INPUTSIXDATA
    {
        public INPUTSIXDATA(int count, string helpPage, string[] labels, string[] buttons)
        {
            Count = count;
            Labels = labels;
            Buttons = buttons;
        }

        public int Count { get; private set; }
        public string[] Labels { get; private set; }
        public string[] Buttons { get; private set; }
        public int Button { get; set; }
    }
}
