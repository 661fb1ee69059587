// Stand-in for Unity's events (UnityEngine.Events): the listeners that a button or a slider calls.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            this.calls += call;
        }

        public void Invoke()
        {
            this.calls?.Invoke();
        }
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            this.calls += call;
        }

        public void RemoveAllListeners()
        {
            this.calls = null;
        }

        public void Invoke(T0 arg0)
        {
            this.calls?.Invoke(arg0);
        }
    }
}
