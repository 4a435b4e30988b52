/// <summary>
/// Input modes are numbered from 1, so a zero-initialized ControlMode matches neither member.
/// </summary>
public enum ControlMode
{
	simple = 1,
	touch = 2
}
