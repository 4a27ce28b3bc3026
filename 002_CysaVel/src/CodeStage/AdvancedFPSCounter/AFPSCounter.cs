// Stand-in for Advanced FPS Counter's on-screen counter: one scene object holding the FPS, memory and
// device-info counters, each switched on or off and anchored to a screen corner; it draws nothing.
// It stands here, not under stubs/, because it takes the LabelAnchor beside it.
using UnityEngine;
using CodeStage.AdvancedFPSCounter.Labels;

namespace CodeStage.AdvancedFPSCounter
{
	public class AFPSCounter : MonoBehaviour
	{
		public class Counter
		{
			public bool Enabled;
			public LabelAnchor Anchor;
		}

		public static AFPSCounter Instance { get; private set; }

		public Counter fpsCounter = new Counter();
		public Counter memoryCounter = new Counter();
		public Counter deviceInfoCounter = new Counter();

		public static AFPSCounter AddToScene()
		{
			if (Instance == null)
				Instance = new GameObject("Advanced FPS Counter").AddComponent<AFPSCounter>();
			return Instance;
		}
	}
}
