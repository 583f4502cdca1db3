namespace CurveExtended
{
	/// <summary>
	/// A key side's tangent mode, stored in two bits of Keyframe.m_TangentMode. 0, which a plain
	/// Keyframe carries, is free: its tangents stay as set.
	/// </summary>
	public enum TangentMode
	{
		Smooth = 1,
		Linear = 2,
		Stepped = 3
	}
}
