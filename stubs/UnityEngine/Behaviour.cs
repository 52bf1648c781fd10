// Stand-in for the engine's Behaviour: a component that can be switched on and off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                Frames.send(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }
}
