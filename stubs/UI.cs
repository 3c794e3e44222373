// Stand-in for the Unity engine's UI: images, texts, buttons and scrollbars.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Scrollbar : Behaviour
	{
		float barSize = 1;

		public float size { get => barSize; set => barSize = Math.Clamp(value, 0f, 1f); }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>A touch: calls the listeners unless the button is off or not interactable.</summary>
		public void Click()
		{
			if (interactable && isActiveAndEnabled)
				onClick.Invoke();
		}

		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();

			public void AddListener(Action call) => calls.Add(call);

			public void Invoke()
			{
				foreach (Action call in calls)
					call();
			}
		}
	}
}
