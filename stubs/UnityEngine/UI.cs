// Stand-in for the Unity engine: the UI, event system and scene management namespaces.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class RawImage : Behaviour {
	}

	public class Button : Behaviour, ISubmitHandler {
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public void OnSubmit (PointerEventData eventData) {
			// Listeners run whether or not the button is enabled, while Unity's Button ignores a
			// submit when it is inactive or not interactable.
			onClick.Invoke();
		}

		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action>();

			public void AddListener (Action call) {
				listeners.Add(call);
			}

			public void Invoke () {
				foreach (Action call in listeners)
					call();
			}
		}
	}
}

namespace UnityEngine.EventSystems {

	public class EventSystem {
		public static EventSystem current;
	}

	public class PointerEventData {
		public PointerEventData (EventSystem eventSystem) {
		}
	}

	public interface ISubmitHandler {
		void OnSubmit (PointerEventData eventData);
	}

	public static class ExecuteEvents {
		public delegate void EventFunction<T> (T handler, PointerEventData eventData);

		public static readonly EventFunction<ISubmitHandler> submitHandler = (handler, eventData) => handler.OnSubmit(eventData);

		// Reaches each handler of that kind on the target.
		public static bool Execute<T> (GameObject target, PointerEventData eventData, EventFunction<T> functor) {
			bool handled = false;
			foreach (Component component in target.components.ToArray()) {
				if (component is T) {
					functor((T)(object)component, eventData);
					handled = true;
				}
			}
			return handled;
		}
	}
}

namespace UnityEngine.SceneManagement {

	// CrushPlayer names this namespace; it calls nothing in it.
	public static class SceneManager {
	}
}
