/// <summary>
/// The shapes of the magnet pieces and their holes: round, square and triangle.
/// </summary>
public enum Shapes {
	tron,
	vuong,
	tamgiac
}
