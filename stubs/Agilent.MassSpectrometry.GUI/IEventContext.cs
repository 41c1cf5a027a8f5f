// Stands in for the event-manipulating model's context that an event manipulator is created with.
namespace Agilent.MassSpectrometry.EventManipulating.Model
{
    public interface IEventContext
    {
    }
}
