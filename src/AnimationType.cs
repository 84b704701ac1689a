/// <summary>
/// The Animator's "Pose" values, in the order of Weapon.animationStrings.
/// </summary>
public enum AnimationType
{
	Punch,
	Attack1,
	Attack2,
	AttackSpear
}
