using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// Takes every event handler off a control (its Events list) and puts them back, so that
    /// messages sent to the control in between reach no handler.
    /// </summary>
    public class EventSuppressor
    {
        private static readonly PropertyInfo EventsProperty = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly Control m_Control;
        private EventHandlerList m_Suppressed = null;

        public EventSuppressor(Control control)
        {
            m_Control = control;
        }

        public void Suppress()
        {
            if (m_Suppressed != null) return;
            EventHandlerList events = (EventHandlerList)EventsProperty.GetValue(m_Control, null);
            m_Suppressed = new EventHandlerList();
            m_Suppressed.AddHandlers(events);
            // Disposing a handler list empties it; the list itself stays in use by the control.
            events.Dispose();
        }

        public void Resume()
        {
            if (m_Suppressed == null) return;
            EventHandlerList events = (EventHandlerList)EventsProperty.GetValue(m_Control, null);
            events.AddHandlers(m_Suppressed);
            m_Suppressed.Dispose();
            m_Suppressed = null;
        }
    }
}
