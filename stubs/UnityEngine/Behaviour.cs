// Stand-in for the game engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	/// <summary>
	/// A component with an enabled flag; a MonoBehaviour gets OnEnable and OnDisable when it changes.
	/// </summary>
	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null) {
					Engine.EnabledChanged(mb);
				}
			}
		}
	}
}
