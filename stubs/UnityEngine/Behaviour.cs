// Stand-in for UnityEngine.Behaviour: a component that can be enabled (OnEnable/OnDisable when its object is active).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				if (this is MonoBehaviour m && m.awoken)
					m.Activate(gameObject.live);
			}
		}

		public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }
	}
}
