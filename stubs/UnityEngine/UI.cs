// Stand-in for Unity's UI button (UnityEngine.UI.Button): the host clicks it while it is interactable.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Button : MonoBehaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action call) { listeners.Add(call); }

			public void Invoke() {
				foreach (Action call in listeners.ToArray()) Engine.Guard(call);
			}
		}
	}
}
