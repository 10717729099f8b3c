/*
 * Stand-in for Unity's UI: texts, an input field and a button whose click calls what the scene
 * wired to it.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class InputField : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			List<Action> calls = new List<Action>();
			public void AddListener(Action call) { calls.Add(call); }
			public void Invoke() { foreach (Action call in calls) call(); }
		}
	}
}
