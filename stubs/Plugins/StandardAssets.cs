// Stand-ins for Unity's Standard Assets: the virtual joystick axes (set by the host) and the
// first-person controller, which turns by "Mouse X", pitches its camera by "Mouse Y", walks by the
// "Horizontal" and "Vertical" axes and falls onto the solid collider below it; its CharacterController
// and a kinematic Rigidbody report the walking velocity.
using System.Collections.Generic;
using System.Linq;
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
		Camera m_Camera;
		float m_Pitch, m_FallSpeed;

		void Awake()
		{
			m_CharacterController = GetComponent<CharacterController>();
			m_Camera = Camera.main;
		}

		void Update()
		{
			// MouseLook with its sensitivity of 2 and the pitch clamped to 90 degrees.
			transform.Rotate(0f, CrossPlatformInputManager.GetAxis("Mouse X") * 2f, 0f);
			m_Pitch = Mathf.Clamp(m_Pitch - CrossPlatformInputManager.GetAxis("Mouse Y") * 2f, -90f, 90f);
			m_Camera.transform.localRotation = Quaternion.Euler(m_Pitch, 0f, 0f);
			Vector3 move = transform.forward * CrossPlatformInputManager.GetAxis("Vertical") + transform.right * CrossPlatformInputManager.GetAxis("Horizontal");
			move.y = 0f;
			m_CharacterController.velocity = move * m_WalkSpeed;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null && body.isKinematic) body.velocity = m_CharacterController.velocity;
			transform.position += m_CharacterController.velocity * Time.deltaTime;
			// Gravity times the controller's multiplier of 2, down to the nearest solid collider under the feet.
			float gap = Physics.RaycastAll(transform.position + m_CharacterController.center, -Vector3.up).Where(h => !h.collider.isTrigger)
				.Select(h => h.distance - m_CharacterController.height / 2f).DefaultIfEmpty(float.PositiveInfinity).Min();
			m_FallSpeed = gap > 0f ? m_FallSpeed + 19.62f * Time.deltaTime : 0f;
			transform.position -= Vector3.up * Mathf.Min(m_FallSpeed * Time.deltaTime, Mathf.Max(gap, 0f));
		}
	}
}
