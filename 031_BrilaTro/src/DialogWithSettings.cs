/*
 * A form that saves its settings when closed, not on deactivation.
 */
namespace BrilaTro
{
    public class DialogWithSettings:FormWithSettings
    {
        public DialogWithSettings() : base(false,true)
        {
        }
    }
}
