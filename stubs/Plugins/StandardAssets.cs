// Stand-ins for Unity's Standard Assets: the virtual joystick axes (set by the host) and the
// first-person controller, which walks by the "Horizontal" and "Vertical" axes; its CharacterController
// and a kinematic Rigidbody report the walking velocity.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
		/// <summary>The host: the joystick's value on this axis.</summary>
		public static void SetAxisValue(string name, float value) => axes[name] = value;
	}
}

namespace UnityStandardAssets.Characters.FirstPerson
{
	using UnityStandardAssets.CrossPlatformInput;

	public class FirstPersonController : MonoBehaviour
	{
		public bool m_UseHeadBob = true;
		public float m_WalkSpeed = 5f;
		public CharacterController m_CharacterController;

		void Awake()
		{
			m_CharacterController = GetComponent<CharacterController>();
		}

		void Update()
		{
			Vector3 move = transform.forward * CrossPlatformInputManager.GetAxis("Vertical") + transform.right * CrossPlatformInputManager.GetAxis("Horizontal");
			move.y = 0f;
			m_CharacterController.velocity = move * m_WalkSpeed;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null && body.isKinematic) body.velocity = m_CharacterController.velocity;
			transform.position += m_CharacterController.velocity * Time.deltaTime;
		}
	}
}
