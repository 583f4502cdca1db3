namespace CurveExtended
{
	/// <summary>
	/// A key side's tangent mode, stored in two bits of Keyframe.m_TangentMode.
	/// </summary>
	public enum TangentMode
	{
		Smooth = 0,
		Linear = 1,
		Stepped = 2
	}
}
