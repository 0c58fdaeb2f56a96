// Stand-in for the Unity engine's Behaviour: a Component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { Engine.SetEnabled(this, value); }
		}
	}
}
