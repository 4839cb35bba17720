// Stand-in for Standard Assets' CharacterMotor (not that script): the jumping settings that
// noDoubleJump sets, and a plain walk of the CharacterController on the Horizontal and Vertical axes,
// falling until it stands on something.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public float walkSpeed = 6;
	float fallSpeed;

	public void Update()
	{
		var controller = (CharacterController)GetComponent(typeof(CharacterController));
		Vector3 walk = transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * walkSpeed;
		controller.Move((walk + Vector3.up * fallSpeed) * Time.deltaTime);
		fallSpeed = controller.isGrounded ? 0 : fallSpeed + Physics.gravity.y * Time.deltaTime;
	}
}

public class CharacterMotorJumping
{
	public bool enabled = true;
	public float baseHeight = 1;
}
