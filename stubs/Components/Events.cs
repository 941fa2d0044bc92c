// Stand-in for Unity's event types (UnityEngine.Events UnityEvent/UnityAction, UnityEngine.EventSystems EventTrigger/BaseEventData/UIBehaviour); not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // Listeners "set in the Inspector": a target object and a method name, with an optional fixed argument.
        readonly List<(Object target, string method, object arg)> persistent = new List<(Object, string, object)>();
        public int GetPersistentEventCount() => persistent.Count;
        public Object GetPersistentTarget(int index) => persistent[index].target;
        public string GetPersistentMethodName(int index) => persistent[index].method;
        public void AddPersistentListener(Object target, string method, object arg = null) => persistent.Add((target, method, arg));

        protected void InvokePersistent(object[] args)
        {
            foreach (var (target, method, arg) in persistent.ToArray())
            {
                if (target == null) continue;
                var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.Name == method).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m == null) { Debug.LogError("UnityEvent: " + target.GetType().Name + " has no method " + method); continue; }
                int n = m.GetParameters().Length;
                m.Invoke(target, n == 0 ? null : n == 1 && arg != null ? new[] { arg } : args.Take(n).ToArray());
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { InvokePersistent(new object[0]); foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0) { InvokePersistent(new object[] { arg0 }); foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped in this stub. Unity's BaseEventData keeps it and
        /// reads currentInputModule and selectedObject through it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    /// <summary>
    /// Only the five pointer types exist here, with the same values as Unity's first five. Unity's
    /// enum also has drag, drop, scroll, select, submit, cancel and more.
    /// </summary>
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
        public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
        public List<Entry> triggers = new List<Entry>();

        // Stand-in only: what the event system does when the pointer event happens on this object.
        public void StandInFire(EventTriggerType type)
        {
            if (!isActiveAndEnabled) return;
            foreach (var e in triggers.ToArray()) if (e.eventID == type) e.callback.Invoke(new BaseEventData(EventSystem.current));
        }
    }
}
