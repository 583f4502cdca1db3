/// <summary>
/// An object that a checkpoint puts back when the hero respawns there.
/// </summary>
public interface ITest {
	void reset();
}
